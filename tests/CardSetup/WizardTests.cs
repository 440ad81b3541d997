/*
 * Runs the setup wizard end to end on its real form and checks three things: which page the
 * controller reports, which buttons are enabled or visible, and what ends up on the emulated
 * cards. Each test gets a fresh form and card set. It calls Start with the cards to offer as
 * drives, then walks the pages with Next, which waits for the Next button to enable, clicks it and
 * waits for the expected page. Helpers fetch the current page, the page map and individual
 * controls by the string names they pass. Dispose releases the form before the cards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CardReader;
using CardSetup;
using CardSetup.UI;
using Xunit;

namespace Tests.CardSetup
{
    /// <summary>The wizard as the program joins it: ApplicationController over the real MasterForm.</summary>
    public class WizardTests : IDisposable
    {
        readonly Cards cards = new Cards();
        readonly MasterForm form = new MasterForm();
        /// <summary>
        /// Holds the card created by CardWithPhoto or assigned in a test, so the checks after the
        /// wizard closes can inspect its files and boot sector.
        /// </summary>
        MemoryCard card;

        void Start(params MemoryCard[] inserted)
        {
            // Drives is static, so each test overwrites it. With no arguments, inserted is an
            // empty array, which is how the no-card tests offer no drive at all.
            SelectDiskControl.Drives = () => inserted;
            ApplicationController.Initialize(form);
            form.Show();
        }

        public void Dispose()
        {
            // The form is disposed before the cards it may still be pointing at.
            form.Dispose();
            cards.Dispose();
        }

        Page Current { get { return Ui.Field<Page>(ApplicationController.Instance, "currentPage"); } }
        Button B(string name) { return Ui.Field<Button>(form, name); }
        bool Visible(string name) { return B(name).Parent.Visible; }
        /// <summary>
        /// Looks up the page object by its Page key and then a field on it. The Dictionary indexer
        /// throws KeyNotFoundException if that page has not been created yet, so call this only
        /// after the wizard has reached the page.
        /// </summary>
        T PageField<T>(Page page, string name) { return Ui.Field<T>(Ui.Field<System.Collections.Generic.Dictionary<Page, IWizardPage>>(ApplicationController.Instance, "pages")[page], name); }

        /// <summary>Presses Next once it is enabled, and waits for the page.</summary>
        void Next(Page expected)
        {
            // PerformClick does not raise Click on a disabled button, so clicking before a page
            // enables Next would leave the page unchanged.
            Ui.WaitFor(() => B("btnNext").Enabled);
            B("btnNext").PerformClick();
            Ui.WaitFor(() => Current == expected);
        }

        /// <summary>
        /// Size defaults to 2 GiB. The card is stored in the card field and gets one photo under
        /// DCIM tagged with the given model and revision.
        /// </summary>
        MemoryCard CardWithPhoto(string model, uint revision, long size = 2 * Cards.GiB)
        {
            card = cards.Card(size);
            Cards.Photo(card, "DCIM/IMG_0001.JPG", model, revision);
            return card;
        }

        [Fact]
        public void SupportedCardIsWrittenAndTested()
        {
            Start(CardWithPhoto("Canon PowerShot A1400", 0x01000200));
            Assert.Equal(Page.First, Current);
            // Back is off on the first page and Dump is shown only there, which the next checks
            // confirm by reversing both after one step.
            Assert.False(B("btnBack").Enabled);
            Assert.True(Visible("btnDump"));
            Next(Page.MakeShoot);
            Assert.True(B("btnBack").Enabled);
            Assert.False(Visible("btnDump"));
            Next(Page.AnalyzeCard);
            Next(Page.ReadyToStart);
            Next(Page.WritingDone);
            Assert.False(B("btnBack").Enabled);
            Next(Page.TestCard);
            // TestCard keeps Next off until a file named success appears on the card. The pump
            // proves it stays off, then the test creates that file itself.
            Ui.Pump(1200);
            Assert.False(B("btnNext").Enabled);
            File.Create(card.GetPathOnDrive("success")).Close();
            Next(Page.FinalPage);
            Assert.Equal("Done", B("btnCancel").Text);
            Assert.False(B("btnNext").Enabled);
            B("btnCancel").PerformClick();
            Ui.WaitFor(() => !form.Visible);

            // After Done the card must be FAT16, hold the config and boot files, and carry
            // BOOTDISK at the FAT16 bootable-mark offset.
            Assert.Equal("FAT16", card.FileSystem);
            Assert.True(File.Exists(card.GetPathOnDrive("PSm", "config.dat")));
            Assert.True(File.Exists(card.GetPathOnDrive("DISKBOOT.BIN")));
            Assert.Equal("BOOTDISK", Encoding.ASCII.GetString(card.ReadBootSector(), Formatter.BootableMarkOffsetFAT16, 8));
        }

        [Fact]
        public void UnknownCameraGoesThroughSelectRevisionAndBackReturns()
        {
            // A card with no photo gives no detected camera, so the wizard goes from AnalyzeCard
            // to SelectRevision instead of ReadyToStart. There Next stays off until a firmware is
            // picked.
            Start(cards.Card());
            Next(Page.MakeShoot);
            Next(Page.AnalyzeCard);
            Ui.WaitFor(() => B("btnNext").Enabled);
            Assert.True(Visible("btnDump"));
            Next(Page.SelectRevision);
            Assert.False(B("btnNext").Enabled);
            B("btnBack").PerformClick();
            Ui.WaitFor(() => Current == Page.AnalyzeCard);
            Next(Page.SelectRevision);
            var firmwares = PageField<ListBox>(Page.SelectRevision, "lbFirmwares");
            // Picking this bundle shows an Experimental notice but still lets Next on, and the
            // formatter records that the camera was overridden.
            firmwares.SelectedItem = firmwares.Items.Cast<Firmware>().First(f => f.BundleName == "SX40_100I");
            Assert.Contains("Experimental", PageField<Label>(Page.SelectRevision, "lblError").Text);
            Next(Page.ReadyToStart);
            Assert.True(Formatter.Current.IsCameraOverridden);
        }

        [Fact]
        public void AnalysisWarnsOfASmallerVolumeOnlyWhenOneIsMadeAndStopsOnADetectedUnsupportedCamera()
        {
            // Formatter.Current is static and is cleared here and after each round, so each wait
            // sees the analysis of the drive just selected and not a leftover one.
            Formatter.Current = null;
            Start(CardWithPhoto("Canon PowerShot SX40 IS", 0x01000900, 8 * Cards.GiB),
                CardWithPhoto("Canon PowerShot A1400", 0x01000200, 8 * Cards.GiB),
                CardWithPhoto("Canon PowerShot A1400", 0x01000900));
            Next(Page.MakeShoot);
            Next(Page.AnalyzeCard);
            var drives = Ui.Field<ComboBox>(PageField<SelectDiskControl>(Page.AnalyzeCard, "selectDisk"), "cbDrives");
            var messages = Ui.Field<Label>(PageField<CardInfoControl>(Page.AnalyzeCard, "cardInfo"), "lblMessages");
            var large = global::CardSetup.Properties.Resources.CardInfoControl_LargeDriveWarning;
            // Traced: drive 0 (8 GiB, first model) gives no warning and Next on; drive 1 (8 GiB,
            // second model) gives the large-drive warning and Next on; drive 2 (2 GiB) gives no
            // warning and Next off.
            for (int i = 0; i < 3; i++)
            {
                // Drive 0 is analysed without changing the selection; only later drives are chosen
                // explicitly.
                if (i > 0)
                    drives.SelectedIndex = i;
                Ui.WaitFor(() => Formatter.Current != null);
                Assert.Equal(i == 1, messages.Text.Contains(large));
                Assert.Equal(i < 2, B("btnNext").Enabled);
                Formatter.Current = null;
            }
            Assert.True(Visible("btnDump"));
        }

        [Fact]
        public void DumpWritesTheDumperCard()
        {
            // Dump from the first page jumps into the dumper pages. The apply page moves on to the
            // finish page without another click.
            Start(card = cards.Card());
            B("btnDump").PerformClick();
            Ui.WaitFor(() => Current == Page.DumperWelcome);
            Assert.False(B("btnBack").Enabled);
            Next(Page.DumperApplyChanges);
            Ui.WaitFor(() => Current == Page.DumperFinish);
            Assert.Equal("Done", B("btnCancel").Text);
            Assert.True(File.Exists(card.GetPathOnDrive("extend.m")));
            // The dumper card gets extend.m and a SCRIPT mark in its boot sector.
            Assert.Equal("SCRIPT", Encoding.ASCII.GetString(card.ReadBootSector(), 0x1F0, 6));
        }

        [Fact]
        public void ShowModelsAndShowLicenseOpenTheirText()
        {
            Start();
            string[] shown = null;
            foreach (var button in new[] { "btnShowModels", "btnShowLicense" })
            {
                // The handler is registered before each click so it catches the viewer that click
                // opens. shown is overwritten each round, so the final check applies to the
                // license text.
                Ui.OnDialog(f => f is TextViewForm, f =>
                {
                    shown = Ui.Field<TextBox>(f, "txtText").Lines;
                    f.Close();
                });
                B(button).PerformClick();
                Assert.NotEmpty(shown);
            }
            Assert.Contains(shown, l => l.Contains("warranty"));
        }

        [Fact]
        public void WithoutACardAnalysisSaysSoAndNextStaysOff()
        {
            Start();
            Next(Page.MakeShoot);
            Next(Page.AnalyzeCard);
            // With no drive, analysis has time to run. Next must still be off, and the
            // card-not-found text must appear on some label anywhere in the control tree.
            Ui.Pump(500);
            Assert.False(B("btnNext").Enabled);
            Assert.Contains(AllControls(form).OfType<Label>(), l => l.Text == global::CardSetup.Properties.Resources.SelectDiskControl_CardNotFoundText);
        }

        /// <summary>
        /// Depth-first and recursive: each parent is yielded before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in AllControls(c))
                    yield return child;
            }
        }
    }
}
