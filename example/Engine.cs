using System.Collections.Generic;
using System.IO;
using TabsStudioExt;

namespace TabsStudioITransform.Example
{
	/// <summary>
	/// Does the host's part: opens tabs of document windows and raises TabCreated for each.
	/// </summary>
	class Engine : ITabsStudioEngine
	{
		private TabPage tabPage = new TabPage();

		public event TabCreatedEventHandler TabCreated;
#pragma warning disable 67
		// The example host never renames or splits a tab after it is opened.
		public event TabRenamedEventHandler TabRenamed;
		public event TabExtensionCreatedEventHandler TabExtensionCreated;
		public event TabExtensionDestroyedEventHandler TabExtensionDestroyed;
		public event TabExtensionRenamedEventHandler TabExtensionRenamed;
#pragma warning restore 67

		public string GetAddinSettingsDirectory()
		{
			return Directory.GetCurrentDirectory();
		}

		public IEnumerable<TabPage> GetTabs()
		{
			return new TabPage[] { tabPage };
		}

		public void OpenTab(string[] documents)
		{
			var tabExtensions = new List<TabExtension>();
			foreach(var document in documents)
			{
				tabExtensions.Add(new TabExtension(new DocumentWindow(document), Path.GetExtension(document)));
			}

			var tab = new Tab(Path.GetFileNameWithoutExtension(documents[0]), tabExtensions);
			tabPage.TabList.Add(tab);

			if(TabCreated != null)
			{
				TabCreated(this, new TabEventArgs(tab));
			}
		}
	}
}
