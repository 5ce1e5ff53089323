// Stand-in for Visual Studio's document window: the add-in reads only its Caption, so every other
// member throws NotImplementedException.
using System;
using EnvDTE;

namespace TabsStudioITransform.Example
{
	/// <summary>
	/// Implements EnvDTE.Window so that Engine.OpenTab can give each TabExtension it builds a
	/// window of its own, one per comma-separated document name.
	/// </summary>
	class DocumentWindow : EnvDTE.Window
	{
		/// <summary>
		/// The caption is stored exactly as passed, with no check: an argument
		/// "src/IFoo.cs,src/Foo.cs" yields windows captioned "src/IFoo.cs" and "src/Foo.cs", and a
		/// null caption would be read back as null.
		/// </summary>
		public DocumentWindow(string caption_)
		{
			caption = caption_;
		}

		/// <summary>
		/// This is set only in the constructor, since the Caption setter throws.
		/// </summary>
		private string caption;

		/// <summary>
		/// Reading is the only access that works, and assigning throws, so a caller that tries to
		/// rename the window fails at once rather than changing what later reads return.
		/// </summary>
		public string Caption { get { return caption; } set { throw new NotImplementedException(); } }

		/// <summary>
		/// Calling any of these ends in an exception rather than a default such as zero, false or
		/// null, so any code path that touches the window's position, state or focus fails where it
		/// is used.
		/// </summary>
		public void Activate() { throw new NotImplementedException(); }
		public void Attach(IntPtr lWindowHandle) { throw new NotImplementedException(); }
		public void Close(vsSaveChanges SaveChanges) { throw new NotImplementedException(); }
		public void Detach() { throw new NotImplementedException(); }
		public void SetFocus() { throw new NotImplementedException(); }
		public void SetKind(vsWindowType eKind) { throw new NotImplementedException(); }
		public void SetSelectionContainer(ref object[] Objects) { throw new NotImplementedException(); }
		public void SetTabPicture(object Picture) { throw new NotImplementedException(); }
		public object get_DocumentData(string bstrWhere) { throw new NotImplementedException(); }
		public bool AutoHides { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Windows Collection { get { throw new NotImplementedException(); } }
		public ContextAttributes ContextAttributes { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Document, Project and ProjectItem have no backing object, so the name kept in Caption is
		/// the window's only link to a file.
		/// </summary>
		public Document Document { get { throw new NotImplementedException(); } }
		public DTE DTE { get { throw new NotImplementedException(); } }
		public int Height { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IntPtr HWnd { get { throw new NotImplementedException(); } }
		public bool IsFloating { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string Kind { get { throw new NotImplementedException(); } }
		public int Left { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public bool Linkable { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public EnvDTE.Window LinkedWindowFrame { get { throw new NotImplementedException(); } }
		public LinkedWindows LinkedWindows { get { throw new NotImplementedException(); } }
		public object Object { get { throw new NotImplementedException(); } }
		public string ObjectKind { get { throw new NotImplementedException(); } }
		public Project Project { get { throw new NotImplementedException(); } }
		public ProjectItem ProjectItem { get { throw new NotImplementedException(); } }
		public object Selection { get { throw new NotImplementedException(); } }
		public int Top { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public vsWindowType Type { get { throw new NotImplementedException(); } }
		public bool Visible { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int Width { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public vsWindowState WindowState { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
