/*
 * Tests Program.IsActionVisible against the DASH-capable check. A device action shows for a system
 * stored as DASHCapable 1 but not for one stored as 0, while DiscoverSystem shows for either. The
 * constructor resets the static flag bReadDashCapableCheck by reflection so that each test reads
 * the check again, and it stores the capability of two systems.
 */
using System.Reflection;
using ConsoleHost;
using Microsoft.ConfigurationManagement.AdminConsole;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class DashCapableTests : DialogTest
    {
        public DashCapableTests()
        {
            // The console reads the global check once a session; each test is a new session.
            typeof(DashCapable).GetField("bReadDashCapableCheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            EditData(d => d["SMS_R_DASHSystems_2_0_0"] = JArray.Parse(
                "[{ 'SystemID': 16777220, 'DASHCapable': 1 }, { 'SystemID': 16777222, 'DASHCapable': 0 }]"));
        }

        private static bool Shows(string dialog, params string[] selection)
        {
            return Program.IsActionVisible(typeof(DashCapable).Assembly, dialog, Program.CreatePageData(selection));
        }

        [Fact]
        public void ActionsShowOnlyForDashCapableDevicesAndCollections()
        {
            Assert.True(Shows("BootConfiguration", "ResourceID=16777220", "Name=DASH-PC01"));
            Assert.False(Shows("BootConfiguration", "ResourceID=16777222", "Name=LEGACY-PC03"));
            Assert.True(Shows("DiscoverSystem", "ResourceID=16777222", "Name=LEGACY-PC03"));
            Assert.True(Shows("PowerOnCollection", "CollectionID=LAB00010"));
            Assert.False(Shows("PowerOnCollection", "CollectionID=LAB00011"));
        }

        [Fact]
        public void EveryActionShowsWhenTheCheckIsOff()
        {
            // With the check switched off in the settings, the actions show even for the device
            // and collection that were refused above.
            EditData(d => d["SMS_R_DASHSettings_2_0_0"][0]["DASHCapableCheck"] = 0);
            Assert.True(Shows("BootConfiguration", "ResourceID=16777222", "Name=LEGACY-PC03"));
            Assert.True(Shows("PowerOnCollection", "CollectionID=LAB00011"));
        }
    }
}
