using System;
using System.IO;
using System.Linq;
using DralaVio.Pages;
using Xunit;

namespace DralaVio.Tests
{
    public class ResidenceTests
    {
        [Fact]
        public void Scratch()
        {
            using var d = Open("kx-2001");
            try { var p = new ModuleTenantChoiceKB(new DralaVio.Core.Modules.TenantChoiceKB(new DralaVio.Core.Address("kx-2001"))); }
            catch (Exception ex) { File.WriteAllText("/tmp/h6/scratch/ex.txt", ex.ToString()); throw; }
        }

        static int B(Device d, string text) => d.Host.Items.First(i => i.Kind == "button" && i.Text == text).Number;

        // Signs in as surveyor, downloads both projects, makes the first active and opens the property.
        static Device Open(string uprn)
        {
            var d = new Device();
            d.Boot();
            d.Run("type 5 surveyor", "type 7 surveyor1", "tap 8", "wait 2000", "answer Yes", "answer OK", "tap 1", "tap 1", "answer Yes", "wait 3000");
            while (d.Host.Dialogs.Count > 0) d.Run("answer Ok");
            d.Run("tap " + B(d, "Finished"), "back", "back", "tap 1");
            d.Run("tap " + d.N("Settings"));
            d.Run("answer Change the Active Project", "answer Planned Works : Kitchens 2024", "wait 500");
            d.Run("row " + d.N(uprn));
            return d;
        }
    }
}
