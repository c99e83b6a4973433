using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalvaVia.Resource;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarviRenEditor.Tests
{
    public class EditorTests
    {
        /// <summary>Opens CheckedValid to the test</summary>
        class Probe : frmResource
        {
            public bool Check(ListViewItem item) { return CheckedValid(item); }
        }

        public static T Limited<T>(T form) where T : frmResource
        {
            form.MaxResourceCount = 64;
            form.MaxResourceSize = 128 << 10;
            form.MaxTotalSize = 1 << 20;
            form.ProgressItem = new ProgressBarItem();
            return form;
        }

        public static GarviRenImage Image(int width, int height, Color color)
        {
            GarviRenImage image = new GarviRenImage();
            image.Open(LibraryTests.MakePng(width, height, color), true);
            return image;
        }

        internal static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
                Application.DoEvents();
        }

        [Fact]
        public void ArchiveLoadsBackAsDefaultResource()
        {
            GarviRenImage[] images = { Image(4, 3, Color.Red), Image(6, 2, Color.Teal) };
            byte[] archive;
            using (frmResource form = Limited(new frmResource()))
            {
                form.Show();
                foreach (GarviRenImage image in images)
                    form.AddItem(image);
                archive = form.GetArchive();
            }

            using (frmResource form = Limited(new frmResource()))
            {
                form.DefaultResource = archive;
                form.Show();
                PumpUntil(() => form.lvResource.Items.Count == 2);

                Assert.Equal(2, form.lvResource.Items.Count);
                for (int i = 0; i < 2; i++)
                {
                    GarviRenImage loaded = (GarviRenImage)form.lvResource.Items[i].Tag;
                    Assert.Equal("Image " + i, loaded.Name);
                    Assert.Equal(images[i].ResourceSize, loaded.ResourceSize);
                    Assert.Equal(images[i].GetBitmapData(), loaded.GetBitmapData());
                }
            }
        }

        [Fact]
        public void CheckedValidRefusesEachLimit()
        {
            using (Probe form = Limited(new Probe()))
            {
                Func<ListViewItem> item = () => new ListViewItem(new[] { "a", "b", "c", "d" }) { Tag = Image(40, 40, Color.Blue) };

                GarviRenImage first = Image(2, 2, Color.Red);
                form.MaxResourceCount = 1;
                form.AddItem(first);
                ListViewItem tooMany = item();
                Assert.False(form.Check(tooMany));
                Assert.Contains("1개", tooMany.ToolTipText);

                form.MaxResourceCount = 64;
                form.MaxTotalSize = first.DataLength + 10;
                ListViewItem overTotal = item();
                Assert.False(form.Check(overTotal));
                Assert.Contains("RAW", overTotal.ToolTipText);
                Assert.Equal(Color.Red, overTotal.SubItems[3].BackColor);

                form.MaxTotalSize = 1 << 20;
                form.MaxResourceSize = 3000;
                ListViewItem overSize = item();
                Assert.False(form.Check(overSize));
                Assert.Contains("3KBytes", overSize.ToolTipText);
                Assert.Equal(Color.Red, overSize.SubItems[2].BackColor);

                form.MaxResourceSize = 128 << 10;
                Assert.True(form.Check(item()));
            }
        }
    }
}
