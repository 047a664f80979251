// Stand-in for DevExpress look-and-feel, skins and bar controller (not served by any registry).
// Skins only keep their names; painting is left to System.Windows.Forms.
using System.Collections.Generic;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();

        public string SkinName { get; set; } = "DevExpress Style";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

        public void SetDefaultStyle()
        {
            SkinName = "DevExpress Style";
        }

        public void SetSkinStyle(string skinName)
        {
            // Only the name changes here, while DevExpress's SetSkinStyle also switches Style to
            // Skin, so in this stub a Style set to Flat earlier stays Flat.
            SkinName = skinName;
        }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; private set; }
    }

    public class SkinContainerCollection : List<SkinContainer>
    {
    }

    public class SkinManager
    {
        public static readonly SkinManager Default = new SkinManager();

        private SkinManager()
        {
            foreach (string name in new[] { "DevExpress Style", "Caramel", "Money Twins", "Lilian", "The Asphalt World", "Blue", "Black" })
                Skins.Add(new SkinContainer(name));
        }

        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();

        public void Register(string skinName)
        {
            if (Skins.Find(s => s.SkinName == skinName) == null)
                Skins.Add(new SkinContainer(skinName));
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register()
        {
            foreach (string name in new[] { "Coffee", "Liquid Sky", "London Liquid Sky", "Glass Oceans", "Stardust", "Springtime", "Summer 2008", "Pumpkin", "Valentine", "Xmas 2008 Blue", "McSkin", "Sharp", "Dark Side", "Foggy", "Seven", "iMaginary" })
                DevExpress.Skins.SkinManager.Default.Register(name);
        }
    }

    public static class OfficeSkins
    {
        public static void Register()
        {
            foreach (string name in new[] { "Office 2007 Blue", "Office 2007 Black", "Office 2007 Silver", "Office 2007 Green", "Office 2007 Pink", "Office 2010 Blue", "Office 2010 Black", "Office 2010 Silver" })
                DevExpress.Skins.SkinManager.Default.Register(name);
        }
    }
}

namespace DevExpress.XtraBars
{
    public class BarAndDockingController
    {
        public static readonly BarAndDockingController Default = new BarAndDockingController();

        public string PaintStyleName { get; set; } = "Default";

        public void ResetStyleDefaults()
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetDefaultStyle();
        }
    }
}
