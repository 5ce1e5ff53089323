using System;
using System.Linq;

namespace TabsStudioITransform.Example
{
	/// <summary>
	/// Loads the add-in as its host does. Each argument is one tab, the documents of a split tab
	/// separated by commas; a first argument --configure also opens the options dialog.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			bool configure = args.Length > 0 && args[0] == "--configure";

			var engine = new Engine();
			var addin = new ITransform();
			addin.OnConnection(engine, null);

			foreach(var arg in args.Skip(configure ? 1 : 0))
			{
				engine.OpenTab(arg.Split(','));
			}
			PrintTitles(engine);

			if(configure)
			{
				addin.Configure(null);
				PrintTitles(engine);
			}

			addin.OnDisconnection();
		}

		static void PrintTitles(Engine engine)
		{
			foreach(var tabPage in engine.GetTabs())
			{
				foreach(var tab in tabPage.TabList)
				{
					Console.WriteLine(tab.TitleManager.Title + ": " + String.Join(" ", tab.TabExtensions.Select(x => x.TitleManager.Title)));
				}
			}
		}
	}
}
