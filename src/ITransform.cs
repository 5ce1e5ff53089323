using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using EnvDTE;
using EnvDTE80;
using TabsStudioExt;

namespace TabsStudioITransform
{
	public class ITransform : TabsStudioExt.ITabsStudioAddin, TabsStudioExt.IConfigurable
	{
		private static string transformTag = "[ITransform]";
		private static string transformRenameTag = "[ITransformRename]";

		private OptionsStorage storage;
		private Options options;
		private Regex interfaceRegex;
		private DispatcherTimer timer;
		private TabsStudioExt.ITabsStudioEngine engine;

		public ITransform()
		{
			timer = new DispatcherTimer();
			// A 1 ms interval only defers the work to the next dispatcher pass after the destroy
			// event, and TimerTick stops the timer so each Start gives one refresh.
			timer.Interval = TimeSpan.FromMilliseconds(1);
			timer.Tick += this.TimerTick;
		}

		public void OnConnection(TabsStudioExt.ITabsStudioEngine engine_, EnvDTE80.DTE2 dte)
		{
			engine = engine_;

			storage = new OptionsStorage(engine.GetAddinSettingsDirectory());
			options = storage.Load();

			UpdateInterfaceRegex();

			engine.TabCreated += new TabsStudioExt.TabCreatedEventHandler(this.OnTabChanged);
			engine.TabRenamed += new TabsStudioExt.TabRenamedEventHandler(this.OnTabChanged);
			engine.TabExtensionCreated += new TabsStudioExt.TabExtensionCreatedEventHandler(this.OnTabExtensionsChanged);
			engine.TabExtensionDestroyed += new TabsStudioExt.TabExtensionDestroyedEventHandler(this.OnTabExtensionDestroyed);
			engine.TabExtensionRenamed += new TabsStudioExt.TabExtensionRenamedEventHandler(this.OnTabExtensionsChanged);
		}

		public void OnDisconnection()
		{
			engine.TabCreated -= this.OnTabChanged;
			engine.TabRenamed -= this.OnTabChanged;
			engine.TabExtensionCreated -= this.OnTabExtensionsChanged;
			engine.TabExtensionDestroyed -= this.OnTabExtensionDestroyed;
			engine.TabExtensionRenamed -= this.OnTabExtensionsChanged;

			timer.Stop();
		}

		public void Configure(System.Windows.Window parent)
		{
			var optionsDialog = new OptionsDialog(options);
			optionsDialog.Owner = parent;
			optionsDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

			if(optionsDialog.ShowDialog() == true)
			{
				// Update options and refresh tab names if necessary.
				UpdateInterfaceRegex();
				UpdateAllTabs();

				storage.Save(options);
			}
		}

		void OnTabExtensionsChanged(object sender, TabsStudioExt.TabExtensionEventArgs e)
		{
			UpdateTab(e.Tab);
		}

		void OnTabChanged(object sender, TabsStudioExt.TabEventArgs e)
		{
			UpdateTab(e.Tab);
		}

		void OnTabExtensionDestroyed(object sender, TabsStudioExt.TabExtensionEventArgs e)
		{
			// When moving a tab between docks, the old split or dock will get destroyed. That split/dock may
			// contain the last open tab, so we wait for a few milliseconds, and then try to update all tabs.
			timer.Start();
		}

		void UpdateInterfaceRegex()
		{
			interfaceRegex = new Regex(options.interfaceRegex);
		}

		void UpdateAllTabs()
		{
			foreach(var tabPage in engine.GetTabs())
			{
				foreach(var tab in tabPage.TabList)
				{
					UpdateTab(tab);
				}
			}
		}

		void UpdateTab(TabsStudioExt.Tab tab)
		{
			// Remove any existing transforms from this tab
			RemoveTransforms(tab);

			// If this is a split tab, we want to change each tab extension independently
			if(tab.TabExtensions.Count > 1)
			{
				// Iterate over all tab extensions.
				foreach(var tabExtension in tab.TabExtensions)
				{
					if(!String.IsNullOrEmpty(options.renameRegex))
					{
						// Rules are separated by ';', so a pattern cannot itself contain a
						// semicolon.
						var rules = options.renameRegex.Split(';');
						
						foreach(var rule in rules)
						{
							// Each rule is "pattern/replacement"; an entry with no slash or more
							// than one is skipped silently, so a regex containing '/' cannot be
							// used.
							var split = rule.Split('/');
							
							if(split.Length == 2)
							{
								// Insert a rename transform.
								tabExtension.TitleManager.Transforms.Add(new TitleTransform(split[0], split[1], transformRenameTag));
							}
						}
						
						tabExtension.TitleManager.ApplyTransforms();
					}
					
					if(IsInterfaceWindow(tabExtension.Window))
					{
						// Insert a global transform to replace the entire name.
						var newTitle = Regex.Replace(GetWindowCaption(tabExtension.Window), options.interfaceRegex, options.replacementRegex);
						
						// The title is computed once from the caption here, so the "^.*$"
						// transform just swaps in that fixed string for the whole title.
						tabExtension.TitleManager.Transforms.Add(new TitleTransform("^.*$", newTitle, transformTag));
						tabExtension.TitleManager.ApplyTransforms();
					}
				}
			}
			else
			{
				// Not a split tab; only a single tab extension to worry about
				var tabExtension = tab.TabExtensions[0];

				if(IsInterfaceWindow(tabExtension.Window))
				{
					// Insert a global transform to replace the entire name.
					tab.TitleManager.Transforms.Add(new TitleTransform("^.*$", Regex.Replace(GetWindowCaption(tabExtension.Window), options.interfaceRegex, options.replacementRegex), transformTag));
					tab.TitleManager.ApplyTransforms();
				}
			}
		}

		string GetWindowCaption(EnvDTE.Window w)
		{
			string caption = w.Caption;

			// The suffix is stripped before matching too, so interfaceRegex sees the same text as
			// the displayed title.
			const string readOnlyMessage = " [Read Only]";
			if(caption.EndsWith(readOnlyMessage))
			{
				// Remove the RO text; it doesn't display well.
				caption = caption.Remove(caption.Length - readOnlyMessage.Length);
			}

			return caption;
		}

		bool IsInterfaceWindow(EnvDTE.Window w)
		{
			return interfaceRegex.IsMatch(GetWindowCaption(w));
		}

		void RemoveTransforms(TabsStudioExt.Tab tab)
		{
			// Global transforms
			RemoveTransforms(tab.TitleManager);

			// Per-tab transforms, for split tabs.
			foreach(var tabExtension in tab.TabExtensions)
			{
				RemoveTransforms(tabExtension.TitleManager);
			}
		}

		void RemoveTransforms(TabsStudioExt.ITitleManager titleManager)
		{
			var cullTransforms = new System.Collections.Generic.List<TitleTransform>();

			// Collect transforms
			foreach(var transform in titleManager.Transforms)
			{
				// Only transforms carrying our two tags are touched, so transforms added by others
				// stay in place.
				if(transform.Id == transformTag || transform.Id == transformRenameTag)
				{
					cullTransforms.Add(transform);
				}
			}

			// If we found any transforms we inserted, remove them now.
			if(cullTransforms.Count > 0)
			{
				// Removal happens after the scan because removing while enumerating Transforms
				// would invalidate the iterator.
				cullTransforms.ForEach(x => titleManager.Transforms.Remove(x));
				titleManager.ApplyTransforms();
			}
		}

		void TimerTick(object sender, EventArgs e)
		{
			timer.Stop();

			UpdateAllTabs();
		}
	}
}
