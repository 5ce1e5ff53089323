// Stand-in for the tab host's add-in API (TabsStudioExt.dll), which the host ships and no registry
// serves. It holds only what the add-in and the example host call. TitleManager does the real work
// of the host's title transforms: each transform is applied in order as a regex replace.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TabsStudioExt
{
	public interface ITabsStudioAddin
	{
		void OnConnection(ITabsStudioEngine engine, EnvDTE80.DTE2 dte);
		void OnDisconnection();
	}

	public interface IConfigurable
	{
		void Configure(System.Windows.Window parent);
	}

	public delegate void TabCreatedEventHandler(object sender, TabEventArgs e);
	public delegate void TabRenamedEventHandler(object sender, TabEventArgs e);
	public delegate void TabExtensionCreatedEventHandler(object sender, TabExtensionEventArgs e);
	public delegate void TabExtensionDestroyedEventHandler(object sender, TabExtensionEventArgs e);
	public delegate void TabExtensionRenamedEventHandler(object sender, TabExtensionEventArgs e);

	public interface ITabsStudioEngine
	{
		string GetAddinSettingsDirectory();
		IEnumerable<TabPage> GetTabs();

		event TabCreatedEventHandler TabCreated;
		event TabRenamedEventHandler TabRenamed;
		event TabExtensionCreatedEventHandler TabExtensionCreated;
		event TabExtensionDestroyedEventHandler TabExtensionDestroyed;
		event TabExtensionRenamedEventHandler TabExtensionRenamed;
	}

	public class TabEventArgs : System.EventArgs
	{
		public TabEventArgs(Tab tab_)
		{
			Tab = tab_;
		}

		public Tab Tab { get; private set; }
	}

	public class TabExtensionEventArgs : System.EventArgs
	{
		public TabExtensionEventArgs(Tab tab_)
		{
			Tab = tab_;
		}

		public Tab Tab { get; private set; }
	}

	public class TabPage
	{
		public List<Tab> TabList { get; } = new List<Tab>();
	}

	public class Tab
	{
		public Tab(string title, List<TabExtension> tabExtensions_)
		{
			TitleManager = new TitleManager(title);
			TabExtensions = tabExtensions_;
		}

		public List<TabExtension> TabExtensions { get; private set; }
		public ITitleManager TitleManager { get; private set; }
	}

	public class TabExtension
	{
		public TabExtension(EnvDTE.Window window_, string title)
		{
			Window = window_;
			TitleManager = new TitleManager(title);
		}

		public EnvDTE.Window Window { get; private set; }
		public ITitleManager TitleManager { get; private set; }
	}

	public class TitleTransform
	{
		public TitleTransform(string pattern_, string replacement_, string id_)
		{
			Pattern = pattern_;
			Replacement = replacement_;
			Id = id_;
		}

		public string Pattern { get; private set; }
		public string Replacement { get; private set; }
		public string Id { get; private set; }
	}

	public interface ITitleManager
	{
		List<TitleTransform> Transforms { get; }
		string Title { get; }
		void ApplyTransforms();
	}

	internal class TitleManager : ITitleManager
	{
		private string untransformedTitle;

		public TitleManager(string title)
		{
			untransformedTitle = title;
			Title = title;
		}

		public List<TitleTransform> Transforms { get; } = new List<TitleTransform>();
		public string Title { get; private set; }

		public void ApplyTransforms()
		{
			var title = untransformedTitle;
			foreach(var transform in Transforms)
			{
				title = Regex.Replace(title, transform.Pattern, transform.Replacement);
			}
			Title = title;
		}
	}
}
