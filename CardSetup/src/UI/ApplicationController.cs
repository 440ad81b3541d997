using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace CardSetup.UI
{
	/// <summary>
	///   Enumerates the wizard pages.
	/// </summary>
	enum Page
	{
		/// <summary>
		///   A first page of a wizard.
		/// </summary>
		First = 1,
		/// <summary>
		///   A page which instructs a user to make a camera shoot.
		/// </summary>
		MakeShoot = 2,
		/// <summary>
		///   A page which scans a camera memory card and tells whether camera is supported by PSm 
		///   and what firmware is currently running.
		/// </summary>
		AnalyzeCard = 3,
		/// <summary>
		///   A page which instructs a user to choose a revision they want to apply to the memory card.
		/// </summary>
		SelectRevision = 4,
		/// <summary>
		///   A page which signalizes that everything is ready to write changes to the memory card.
		/// </summary>
		ReadyToStart = 5, 
		/// <summary>
		///   A page which performs a memory card formatting, copies all required files to memory card and creates a boot sector.
		/// </summary>
		ApplyChanges = 6,
		/// <summary>
		///   A page which tells that a memory card was modified successfully and provides means to test card.
		/// </summary>
		WritingDone = 7,
		/// <summary>
		///   A page which wipes all files from the memory card.
		/// </summary>
		TestCard = 8,
		/// <summary>
		///   A final page of a wizard.
		/// </summary>
		FinalPage = 9,
		/// <summary>
		/// A welcome page of a dumper wizard.
		/// </summary>
		DumperWelcome = 10,
		/// <summary>
		/// A page which copies files required to make shoot and informs user about how to make it.
		/// </summary>
		DumperApplyChanges = 11,
		/// <summary>
		/// A final page of a dumper wizard.
		/// </summary>
		DumperFinish = 12
	}

	/// <summary>
	///   The ApplicationController class is responsible for interactions between the MasterForm (UI)
	///   and all wizard pages. It notifies UI about current page to be shown, enables or disables 
	///   (UI) buttons, etc. and creates instances of pages wizard consists of.
	/// </summary>
	internal class ApplicationController
	{
		private readonly IMasterForm masterForm;

		private readonly Dictionary<Page, IWizardPage> pages = new Dictionary<Page, IWizardPage>();

		private readonly Stack<Page> prevPages = new Stack<Page>();

		private Page currentPage;

		/// <summary>
		///   Gets an instance of the ApplicationController class. If none of Initialize() methods 
		///   were not called, prior accessing this property, returns null.
		/// </summary>
		public static ApplicationController Instance { get; private set; }

		/// <summary>
		/// Initializes a <see cref="CardSetup.UI.ApplicationController"/> instance.
		/// </summary>
		/// <param name='masterForm'>
		/// Reference of masterForm.
		/// </param>
		public static void Initialize(IMasterForm masterForm)
		{
			Instance = new ApplicationController(masterForm);
		}

		private ApplicationController(IMasterForm masterForm)
		{
			this.masterForm = masterForm;

			SubscribeToMasterFormEvents();
			CreatePages();
			// Runs after CreatePages, because it subscribes only to pages already in the
			// dictionary.
			SubscribeToPagesEvents();
		}

		private void SubscribeToMasterFormEvents()
		{
			masterForm.Load += MasterFormLoad;
			masterForm.Next += MasterFormNext;
			masterForm.Back += MasterFormBack;
			masterForm.Cancel += MasterFormCancel;
			masterForm.Dump += MasterFormDump;
			masterForm.ShowModels += MasterFormShowModels;
			masterForm.ShowLicense += MasterFormShowLicense;
		}

		private void MasterFormLoad(object sender, EventArgs e)
		{
			LoadPage(Page.First);
		}

		private void MasterFormNext(object sender, EventArgs e)
		{
			ToNextPage();
		}

		private void MasterFormBack(object sender, EventArgs e)
		{
			ToPrevPage();
		}

		private void MasterFormCancel(object sender, EventArgs e)
		{
			masterForm.Close();
		}

		private void MasterFormDump(object sender, EventArgs e)
		{
			LoadPage(Page.DumperWelcome);
		}

		private void MasterFormShowModels(object sender, EventArgs e)
		{
			var manager = new FirmwareManager();
			// Models are listed in the reverse of the order FirmwareManager yields them.
			var lines = 
				(from firmware in manager.Firmwares select firmware.ToString()).Reverse().ToArray();
			ShowText(lines);
		}

		private void MasterFormShowLicense(object sender, EventArgs e)
		{
			IEnumerable<string> lines = SplitLines(Properties.Resources.PSm_README);
			ShowText(lines, Properties.Resources.License_Information);
		}

		private static IEnumerable<string> SplitLines(string text)
		{
			// The reader opens on the first MoveNext and is disposed when enumeration finishes or
			// is abandoned.
			using (var reader = new StringReader(text))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					yield return line;
				}
			}
		}

		private static void ShowText(IEnumerable<string> lines, string title = null)
		{
			using (var form = new TextViewForm())
			{
				// A null title keeps the form's default caption.
				form.Text = title ?? form.Text;
				form.SetLines(lines);
				form.ShowDialog();
			}
		}

		private void CreatePages()
		{
			// Every Page value passed to LoadPage needs an entry here, or the indexer throws
			// KeyNotFoundException. Add throws on a duplicate key.
			pages.Add(Page.First,				new WelcomePage());
			pages.Add(Page.MakeShoot,			new MakeShootPage());
			pages.Add(Page.AnalyzeCard,			new AnalyzeCardPage());
			pages.Add(Page.SelectRevision,		new SelectRevisionPage());
			pages.Add(Page.ReadyToStart,		new ReadyToStartPage());
			pages.Add(Page.ApplyChanges,		new ApplyChangesPage());
			pages.Add(Page.WritingDone,			new WritingDonePage());
			pages.Add(Page.TestCard,			new TestCardPage());
			pages.Add(Page.FinalPage,			new FinalPage());
			pages.Add(Page.DumperWelcome,		new Dumper.WelcomePage());
			pages.Add(Page.DumperApplyChanges,	new Dumper.DumperApplyChangesPage());
			pages.Add(Page.DumperFinish,		new Dumper.DumperFinishPage());
		}

		private void SubscribeToPagesEvents()
		{
			foreach (IWizardPage page in pages.Values)
			{
				page.Done += PageDone;
			}
		}

		private void PageDone(object sender, PageEventArgs e)
		{
			// The first page always shows the additional buttons, whatever the page reports.
			masterForm.ShowAdditionalButtons(e.AreAdditionalButtonsVisible || currentPage == Page.First);

			// The cancel button becomes Done when there is no page after this one.
			bool hideNextButton = currentPage == Page.FinalPage || e.IsLastPage;
			if (hideNextButton)
			{
				masterForm.SetCancelButtonText(Properties.Resources.Done);
			}
			masterForm.EnableNextButton(e.IsReady && !hideNextButton);

			// A page can advance the wizard itself without the user pressing Next.
			if (e.DoNext)
			{
				ToNextPage();
			}
		}

		private void LoadPage(Page page)
		{
			currentPage = page;

			// Back is disabled while the card is being written, right after, and on every dumper
			// page (DumperWelcome and after).
			bool prevAndNextInvalid = 
				page == Page.ApplyChanges || page == Page.WritingDone ||
				page >= Page.DumperWelcome; // pages added for dumper

			// Page.First never has a Back button. Next stays disabled until the page raises
			// Done with IsReady set.
			masterForm.EnableBackButton(page > Page.First && !prevAndNextInvalid);
			masterForm.EnableNextButton(false);
			IWizardPage wizardPage = pages[page];
			// OnBeforeShow runs before the page is placed on the form, and OnShown runs after.
			wizardPage.OnBeforeShow();
			masterForm.ShowPage(wizardPage);
			wizardPage.OnShown();
		}

		private void ToNextPage()
		{
			// The current page is pushed before OnBeforeLeave, so Back returns here even when the
			// page overrides its successor.
			prevPages.Push(currentPage);
			IWizardPage wizardPage = pages[currentPage];
			Page overrideNextPage = wizardPage.OnBeforeLeave();
			// 0 matches no Page member and means no override, so the next enum value follows. For
			// example, MakeShoot (2) goes to AnalyzeCard (3).
			Page nextPage = overrideNextPage == 0 ? currentPage + 1 : overrideNextPage;
			LoadPage(nextPage);
		}

		private void ToPrevPage()
		{
			// Stack.Pop throws InvalidOperationException when empty. Only the Back button leads
			// here, and LoadPage keeps Back disabled on the first page.
			LoadPage(prevPages.Pop());
		}
	}
}
