// DevExpress stand-in (see README): the skin switches Program.PreInitUi sets and the look-and-feel
// settings of the editors. The stand-in draws no skins: the controls keep the system look, the
// switches do nothing and the settings are only kept. Nothing here comes from DevExpress.
namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// The skin an editor asks for; the stand-in draws every control with the system look.
    /// </summary>
    public class UserLookAndFeel
    {
        public UserLookAndFeel()
        {
            UseDefaultLookAndFeel = true;
        }

        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }
}
