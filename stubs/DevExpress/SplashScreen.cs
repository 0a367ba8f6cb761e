// DevExpress stand-in (see README): the splash screen base of MainSplashScreen, a borderless Form
// centred on the screen, and the manager MainForm shows and closes it with. Written from the
// program's own calls; nothing here comes from DevExpress.
using System;
using System.Threading;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// A command sent to the splash screen while it is shown; a derived screen overrides this
        /// to act on its own commands. The base screen knows no commands and ignores them.
        /// </summary>
        public virtual void ProcessCommand(Enum cmd, object arg)
        {
        }
    }

    /// <summary>
    /// Shows one splash screen at a time while a window is being built. The splash screen is shown
    /// on the calling thread, and its pending window messages are handled at once so that it is
    /// painted and stands while the caller works on; fading steps its opacity.
    /// </summary>
    public static class SplashScreenManager
    {
        private const int FadeSteps = 10;
        private const int FadeStepMs = 20;

        private static SplashScreen splash;
        private static Form parent;
        private static bool fadeOut;

        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (splash != null)
            {
                if (throwExceptionIfAlreadyOpened)
                    throw new InvalidOperationException("Bir açılış ekranı zaten gösteriliyor.");
                return;
            }

            splash = (SplashScreen)Activator.CreateInstance(splashFormType);
            parent = parentForm;
            fadeOut = useFadeOut;
            splash.TopMost = true;
            if (useFadeIn)
                splash.Opacity = 0;
            splash.Show();
            Application.DoEvents();
            if (useFadeIn)
                Fade(0, 1);
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (splash == null)
            {
                if (throwExceptionIfAlreadyClosed)
                    throw new InvalidOperationException("Kapatılacak bir açılış ekranı yok.");
                return;
            }

            if (fadeOut)
                Fade(1, 0);
            splash.Close();
            splash.Dispose();
            splash = null;

            if (parent != null && parent.Visible)
                parent.Activate();
            parent = null;
        }

        private static void Fade(double from, double to)
        {
            for (int i = 1; i <= FadeSteps; i++)
            {
                splash.Opacity = from + (to - from) * i / FadeSteps;
                Application.DoEvents();
                Thread.Sleep(FadeStepMs);
            }
        }
    }
}
