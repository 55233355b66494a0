/*
 * Splash window that only loads its XAML content on construction.
 */
namespace NorveVio;

public partial class SplashWindow : System.Windows.Window
{
    public SplashWindow()
    {
        this.InitializeComponent();
    }
}
