/*
 * Confirmation dialog model that records which button closed it and holds the registration model
 * it was loaded with. Ok and Cancel set PopupRst before running the base handlers, so a caller can
 * read the choice afterwards. LoadAsync runs the base load first and only then takes the load
 * parameter.
 */
using FensaTia;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Runtime.CompilerServices;
using DorleZo;
using LanvoRix;

namespace NorveVio;
public class NewRemoteUnitRegistConfirmDialogViewModel : DialogViewModel
{
    #region 필드
    private NewRemoteUnitRegistViewModel _registVM;
    #endregion

    #region 생성자
    public NewRemoteUnitRegistConfirmDialogViewModel(ViewModelBase parent = null) : base(parent)
    {
		WhoAmI = "신규 원격단말기 등록확인 VM";

		MainVM = ViewModelMain.Instance;
	}
	#endregion

	#region 프로퍼티
	public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Holds MessageBoxResult.None until Ok or Cancel runs.
    /// </summary>
    public MessageBoxResult PopupRst { get; set; }

    public NewRemoteUnitRegistViewModel RegistVM { get => _registVM; set => SetProperty(ref _registVM, value); }


    #endregion

    #region Did커맨드_생성자

    public override void Ok(object obj)
    {
        // Set before the base call so the result is already in place while the base handler runs.
        PopupRst = MessageBoxResult.OK;

        base.Ok(obj);
    }

    public override void Cancel(object obj)
    {
        PopupRst = MessageBoxResult.Cancel;

        base.Cancel(obj);
    }

    #endregion

    #region 함수
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // Any other parameter, including null, leaves RegistVM unchanged.
        if(loadParam is NewRemoteUnitRegistViewModel regVM)
        {
            RegistVM = regVM;
        }
    }

    #endregion
}
