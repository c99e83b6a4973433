using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalvaVia.Resource;
using Xunit;

namespace GarviRenEditor.Tests
{
    public class BuilderTests
    {
        static void Click(ButtonItem button)
        {
            ((Button)button.View).PerformClick();
        }

        static void Drop(frmResource child, params string[] paths)
        {
            typeof(frmResource).GetMethod("FileDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(child, new object[] { paths });
        }

        [Fact]
        public void StartListsDefaultArchiveAndDroppedFiles()
        {
            byte[] archive;
            using (frmResource form = EditorTests.Limited(new frmResource()))
            {
                form.Show();
                form.AddItem(EditorTests.Image(3, 3, Color.Olive));
                archive = form.GetArchive();
            }
            string strDefault = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Default.mcfbin");
            File.WriteAllBytes(strDefault, archive);
            try
            {
                using (frmBuilder builder = new frmBuilder())
                {
                    builder.Show();
                    EditorTests.PumpUntil(() => builder.MdiChildren.Length == 1 && ((frmResource)builder.MdiChildren[0]).lvResource.Items.Count == 1);
                    frmResource child = (frmResource)builder.MdiChildren[0];
                    Assert.Equal("Image 0", child.lvResource.Items[0].Text);
                    Assert.Same(builder, child.rtResMerge.FindForm());
                    Assert.True(child.rtResMerge.Visible);

                    foreach (string limit in new[] { "MaxResourceCount", "MaxResourceSize", "MaxTotalSize" })
                        Assert.NotEqual(0, typeof(frmResource).GetProperty(limit).GetValue(child));

                    string b = LibraryTests.MakePng(5, 4, Color.Navy), a = LibraryTests.MakePng(2, 7, Color.Navy);
                    if (string.CompareOrdinal(a, b) > 0) { string t = a; a = b; b = t; }
                    string broken = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                    File.WriteAllText(broken, "no image");
                    Drop(child, b, broken, a);
                    Assert.Equal(new[] { "Image 0", Path.GetFileNameWithoutExtension(a), Path.GetFileNameWithoutExtension(b) },
                        new[] { child.lvResource.Items[0].Text, child.lvResource.Items[1].Text, child.lvResource.Items[2].Text });
                }
            }
            finally
            {
                File.Delete(strDefault);
            }
        }

        [Fact]
        public void RibbonButtonsSelectPreviewAndDelete()
        {
            using (frmBuilder builder = new frmBuilder())
            {
                builder.Show();
                EditorTests.PumpUntil(() => builder.MdiChildren.Length == 1);
                frmResource child = (frmResource)builder.MdiChildren[0];
                Drop(child, LibraryTests.MakePng(4, 4, Color.Red), LibraryTests.MakePng(4, 4, Color.Blue));

                child.lvResource.Items[1].Selected = true;
                Application.DoEvents();
                Assert.Same(((GarviRenImage)child.lvResource.Items[1].Tag).GetBitmap(), child.binViewer.BinaryBitmap);
                ((CheckBox)child.bnResPreview.View).Checked = false;
                Assert.False(child.PreviewBar.Visible);

                Click(child.bnDeselect);
                Assert.Empty(child.lvResource.CheckedItems);
                Click(child.bnSelectAll);
                Assert.Equal(2, child.lvResource.CheckedItems.Count);

                child.lvResource.Items[0].Checked = false;
                Click(child.bnResDel);
                Assert.Single(child.lvResource.Items);
                Assert.Null(child.binViewer.BinaryBitmap);
            }
        }

        [Fact]
        public void CrashWithoutDisplayIsLoggedBesideTheExecutable()
        {
            string exe = typeof(frmBuilder).Assembly.Location;
            string log = Path.ChangeExtension(exe, ".log");
            File.Delete(log);

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            start.EnvironmentVariables.Remove("DISPLAY");
            using (Process process = Process.Start(start))
                Assert.True(process.WaitForExit(60000));

            Assert.Contains("Message:", File.ReadAllText(log, Encoding.Unicode));
        }
    }
}
