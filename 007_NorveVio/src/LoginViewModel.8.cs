using LanvoRix;
using FensaTia;
using DorleZo;
using NorveVio.ViewModels;
using NorveVio.Views.Dialogs;
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Windows;

namespace NorveVio
{
    public partial class LoginViewModel : DialogViewModel
    {
    }
}
