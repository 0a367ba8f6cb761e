// DevExpress stand-in (see README): the skin switches Program.PreInitUi sets and the look-and-feel
// settings of the editors. The stand-in draws no skins: the controls keep the system look, and
// these classes only keep what the program set. Nothing here comes from DevExpress.
namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// True once the program asked for skinned form frames (the stand-in's forms keep the
        /// system frame).
        /// </summary>
        public static bool AllowFormSkins { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// True once the program registered the extra skins (the stand-in has none to add).
        /// </summary>
        public static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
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
