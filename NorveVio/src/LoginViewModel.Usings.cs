using LanvoRix;
using FensaTia;
using DorleZo;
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
