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
        MemoryCard card;

        void Start(params MemoryCard[] inserted)
        {
            SelectDiskControl.Drives = () => inserted;
            ApplicationController.Initialize(form);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            cards.Dispose();
        }

        Page Current { get { return Ui.Field<Page>(ApplicationController.Instance, "currentPage"); } }
        Button B(string name) { return Ui.Field<Button>(form, name); }
        bool Visible(string name) { return B(name).Parent.Visible; }

        /// <summary>Presses Next once it is enabled, and waits for the page.</summary>
        void Next(Page expected)
        {
            Ui.WaitFor(() => B("btnNext").Enabled);
            B("btnNext").PerformClick();
            Ui.WaitFor(() => Current == expected);
        }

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
            Ui.Pump(1200);
            Assert.False(B("btnNext").Enabled);
            File.Create(card.GetPathOnDrive("success")).Close();
            Next(Page.FinalPage);
            Assert.Equal("Done", B("btnCancel").Text);
            Assert.False(B("btnNext").Enabled);
            B("btnCancel").PerformClick();
            Ui.WaitFor(() => !form.Visible);

            Assert.Equal("FAT16", card.FileSystem);
            Assert.True(File.Exists(card.GetPathOnDrive("PSm", "config.dat")));
            Assert.True(File.Exists(card.GetPathOnDrive("DISKBOOT.BIN")));
            Assert.Equal("BOOTDISK", Encoding.ASCII.GetString(card.ReadBootSector(), Formatter.BootableMarkOffsetFAT16, 8));
        }

        [Fact]
        public void UnknownCameraGoesThroughSelectRevisionAndBackReturns()
        {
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
            var firmwares = Ui.Field<ListBox>(Ui.Field<System.Collections.Generic.Dictionary<Page, IWizardPage>>(ApplicationController.Instance, "pages")[Page.SelectRevision], "lbFirmwares");
            firmwares.SelectedItem = firmwares.Items.Cast<Firmware>().First(f => f.BundleName == "SX40_100I");
            Next(Page.ReadyToStart);
            Assert.True(Formatter.Current.IsCameraOverridden);
        }

        [Fact]
        public void DumpWritesTheDumperCard()
        {
            Start(card = cards.Card());
            B("btnDump").PerformClick();
            Ui.WaitFor(() => Current == Page.DumperWelcome);
            Assert.False(B("btnBack").Enabled);
            Next(Page.DumperApplyChanges);
            Ui.WaitFor(() => Current == Page.DumperFinish);
            Assert.Equal("Done", B("btnCancel").Text);
            Assert.True(File.Exists(card.GetPathOnDrive("extend.m")));
            Assert.Equal("SCRIPT", Encoding.ASCII.GetString(card.ReadBootSector(), 0x1F0, 6));
        }

        [Fact]
        public void ShowModelsAndShowLicenseOpenTheirText()
        {
            Start();
            string[] shown = null;
            foreach (var button in new[] { "btnShowModels", "btnShowLicense" })
            {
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
            Ui.Pump(500);
            Assert.False(B("btnNext").Enabled);
            Assert.Contains(AllControls(form).OfType<Label>(), l => l.Text == global::CardSetup.Properties.Resources.SelectDiskControl_CardNotFoundText);
        }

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
