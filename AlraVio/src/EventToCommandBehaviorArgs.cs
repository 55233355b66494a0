/*
 * Carries an event's argument and a command parameter together in one object. Both default to null
 * and can still be set after construction.
 */
namespace AlraVio
{
	/// <summary>
	/// Command Argument
	/// </summary>
	public class EventToCommandBehaviorArgs
	{
		public object? EventParameter { get; set; } = null;
		public object? CommandParameter { get; set; } = null;

		public EventToCommandBehaviorArgs() { }
		public EventToCommandBehaviorArgs(object? eventParam, object? commandParam)
		{
			EventParameter = eventParam;
			CommandParameter = commandParam;
		}
	}
}
