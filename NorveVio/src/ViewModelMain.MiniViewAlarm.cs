namespace NorveVio;

public sealed partial class ViewModelMain
{
    /// <summary>
    /// The mini-view alarm task the login starts (ActionMiniViewAlarm, run as TaskMiniViewAlarm):
    /// while IsMiniViewAlarmRun, fetches the alarm summary and hands it to CommonMiniViewAlarmVM,
    /// which the side panel and the mini view show; once a minute.
    /// </summary>
    public async Task RunMiniViewAlarm()
    {
        while (IsMiniViewAlarmRun)
        {
            var result = await DataQueryProjectTaskQueue(DateTime.Today, DateTime.Now, null, null, 0, 0);
            if (result.QueryResult?.IsSuccess == true)
            {
                await InvokeAsync(() => CommonMiniViewAlarmVM = result.ResultData);
            }
            await Task.Delay(TimeSpan.FromMinutes(1));
        }
    }
}
