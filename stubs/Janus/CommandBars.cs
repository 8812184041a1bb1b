// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.UI.CommandBars), written from the project's callers.
// UICommandManager holds the commands; its command bars and context menus hold entries that name
// a command by Key. At EndInit the bars become tool strips (menus for Menu bars), context menus
// are filled each time they open, and changes to a command's Text, Enabled, Visible or Checked
// show at once on every entry with its key. Clicks, and the commands' Shortcut keys, raise CommandClick
// with the manager's command.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.UI.CommandBars
{
	public enum CommandBarType { ToolBar, Menu }
	public enum CommandMergeType { Add, NoMerge }
	public enum CommandStyle { Standard, Image, Text, TextImage, ToolbarNoDropDown }
	public enum CommandType { Command, Separator, ControlContainer, CheckBox, ComboBoxControl, ToggleButton }
	public enum CommandsBuiltInText { CustomizeDialog }

	public class CommandEventArgs : EventArgs
	{
		public CommandEventArgs(UICommand command)
		{
			Command = command;
		}

		public UICommand Command { get; private set; }
	}

	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public class CommandsBuiltInTextCollection
	{
		private readonly Dictionary<CommandsBuiltInText, string> texts = new Dictionary<CommandsBuiltInText, string>();

		public string this[CommandsBuiltInText key]
		{
			get { string text; return texts.TryGetValue(key, out text) ? text : key.ToString(); }
			set { texts[key] = value; }
		}
	}

	/// <summary>Commands of a manager, bar, menu or parent command; a change is reported to its owner.</summary>
	public class UICommandCollection : JanusCollection<UICommand>
	{
		private readonly Action changed;

		internal UICommandCollection(Action changed)
		{
			this.changed = changed;
		}

		/// <summary>The command with the given key, or null.</summary>
		public UICommand this[string key]
		{
			get { return this.FirstOrDefault(c => c.Key == key); }
		}

		protected override void InsertItem(int index, UICommand item)
		{
			base.InsertItem(index, item);
			changed();
		}

		protected override void SetItem(int index, UICommand item)
		{
			base.SetItem(index, item);
			changed();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			changed();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			changed();
		}
	}

	public class UICommandBarCollection : JanusCollection<UICommandBar>
	{
	}

	public class UIContextMenuCollection : JanusCollection<UIContextMenu>
	{
	}

	public class UICommandCategoryCollection : JanusCollection<UICommandCategory>
	{
	}

	public class UICommandCategory
	{
		public string CategoryName { get; set; }
	}

	/// <summary>
	/// A command. An entry in a bar or menu is a UICommand with the same Key as a command of the
	/// manager (its BaseCommand); what the entry does not set itself it takes from that command.
	/// </summary>
	public class UICommand : Component
	{
		internal UICommandManager manager;
		private readonly UICommandCollection commands;
		private string key;
		private string text;
		private int? imageIndex;
		private CommandType? commandType;
		private CommandStyle? commandStyle;
		private InheritableBoolean? enabled;
		private InheritableBoolean? visible;
		private InheritableBoolean? isChecked;
		private Control control;

		public UICommand()
		{
			commands = new UICommandCollection(Rebuild);
		}

		public UICommand(string key) : this()
		{
			this.key = key;
		}

		public UICommand(string key, string text, CommandType commandType) : this(key)
		{
			this.text = text;
			this.commandType = commandType;
		}

		/// <summary>A new entry for the same command as the given one.</summary>
		public UICommand(UICommand command) : this(command.Key)
		{
			manager = command.manager;
		}

		public string Key
		{
			get { return key; }
			set { key = value; Rebuild(); }
		}

		public string Name { get; set; }
		public object Tag { get; set; }
		public string CategoryName { get; set; }
		private string toolTipText;
		private Icon icon;
		private Shortcut shortcut;

		public string ToolTipText
		{
			get { return toolTipText ?? (Base == null ? null : Base.ToolTipText); }
			set { toolTipText = value; Changed(); }
		}

		public Icon Icon
		{
			get { return icon ?? (Base == null ? null : Base.Icon); }
			set { icon = value; Changed(); }
		}

		public Shortcut Shortcut
		{
			get { return shortcut != Shortcut.None || Base == null ? shortcut : Base.Shortcut; }
			set { shortcut = value; Rebuild(); }
		}
		public CommandMergeType MergeType { get; set; }
		public int MergeOrder { get; set; }
		public int ControlWidth { get; set; }
		public InheritableBoolean IsEditableControl { get; set; }
		public InheritableBoolean DefaultItem { get; set; }
		public UICommandCollection Commands { get { return commands; } }

		/// <summary>The manager's command with this Key, or this command when there is none.</summary>
		public UICommand BaseCommand
		{
			get
			{
				UICommand found = manager == null ? null : manager.Commands[key];
				return found ?? this;
			}
		}

		private UICommand Base
		{
			get
			{
				UICommand b = BaseCommand;
				return b == this ? null : b;
			}
		}

		public string Text
		{
			get { return text ?? (Base == null ? string.Empty : Base.Text); }
			set { text = value; Changed(); }
		}

		public int ImageIndex
		{
			get { return imageIndex ?? (Base == null ? -1 : Base.ImageIndex); }
			set { imageIndex = value; Changed(); }
		}

		public CommandType CommandType
		{
			get { return commandType ?? (Base == null ? CommandType.Command : Base.CommandType); }
			set { commandType = value; Rebuild(); }
		}

		public CommandStyle CommandStyle
		{
			get { return commandStyle ?? (Base == null ? CommandStyle.Standard : Base.CommandStyle); }
			set { commandStyle = value; Changed(); }
		}

		public InheritableBoolean Enabled
		{
			get { return enabled ?? (Base == null ? InheritableBoolean.True : Base.Enabled); }
			set { enabled = value; Changed(); }
		}

		public InheritableBoolean Visible
		{
			get { return visible ?? (Base == null ? InheritableBoolean.True : Base.Visible); }
			set { visible = value; Changed(); }
		}

		public InheritableBoolean Checked
		{
			get { return isChecked ?? (Base == null ? InheritableBoolean.False : Base.Checked); }
			set { isChecked = value; Changed(); }
		}

		public bool IsChecked
		{
			get { return Checked == InheritableBoolean.True; }
			set { Checked = value ? InheritableBoolean.True : InheritableBoolean.False; }
		}

		/// <summary>The control a ControlContainer command shows in its bar.</summary>
		public Control Control
		{
			get { return control ?? (Base == null ? null : Base.Control); }
			set { control = value; Rebuild(); }
		}

		/// <summary>The sub-commands shown: the entry's own, else those of its base command.</summary>
		internal UICommandCollection ShownCommands
		{
			get { return commands.Count > 0 || Base == null ? commands : Base.commands; }
		}

		private void Changed()
		{
			if (manager != null)
			{
				manager.RefreshItems();
			}
		}

		private void Rebuild()
		{
			if (manager != null)
			{
				manager.Rebuild();
			}
		}
	}

	/// <summary>Builds tool strip items for command entries and keeps them in step with the commands.</summary>
	internal class ItemBuilder
	{
		private readonly UICommandManager manager;
		private readonly List<KeyValuePair<UICommand, ToolStripItem>> items = new List<KeyValuePair<UICommand, ToolStripItem>>();

		internal ItemBuilder(UICommandManager manager)
		{
			this.manager = manager;
		}

		internal void Fill(ToolStripItemCollection target, UICommandCollection commands, bool menu, CommandStyle barStyle, ImageList imageList)
		{
			foreach (UICommand command in commands)
			{
				command.manager = manager;
				ToolStripItem item = Create(command, menu, barStyle, imageList);
				if (item != null)
				{
					target.Add(item);
				}
			}
		}

		internal void Clear()
		{
			items.Clear();
		}

		private ToolStripItem Create(UICommand command, bool menu, CommandStyle barStyle, ImageList imageList)
		{
			ToolStripItem item;
			UICommandCollection children = command.ShownCommands;
			switch (command.CommandType)
			{
				case CommandType.Separator:
					item = new ToolStripSeparator();
					break;
				case CommandType.ControlContainer:
					if (command.Control == null)
					{
						return null;
					}
					item = new ToolStripControlHost(command.Control);
					break;
				case CommandType.ComboBoxControl:
					item = new ToolStripComboBox();
					if (command.ControlWidth > 0)
					{
						item.Width = command.ControlWidth;
					}
					break;
				default:
					if (menu)
					{
						ToolStripMenuItem menuItem = new ToolStripMenuItem();
						if (command.Shortcut != Shortcut.None)
						{
							// The manager runs the shortcuts (ShortcutFilter); the menu only shows them.
							menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString((Keys)command.Shortcut);
						}
						item = menuItem;
					}
					else if (children.Count > 0)
					{
						item = new ToolStripDropDownButton();
					}
					else
					{
						item = new ToolStripButton();
					}
					if (children.Count > 0)
					{
						ToolStripDropDownItem dropDownItem = (ToolStripDropDownItem)item;
						Fill(dropDownItem.DropDownItems, children, true, barStyle, imageList);
						dropDownItem.DropDownOpening += delegate { manager.OnCommandPopup(command.BaseCommand); };
					}
					else
					{
						item.Click += delegate { manager.OnCommandClick(command); };
					}
					if (imageList != null && command.ImageIndex >= 0 && command.ImageIndex < imageList.Images.Count)
					{
						item.Image = imageList.Images[command.ImageIndex];
					}
					else if (command.Icon != null)
					{
						item.Image = command.Icon.ToBitmap();
					}
					CommandStyle style = command.CommandStyle == CommandStyle.Standard ? barStyle : command.CommandStyle;
					if (!menu)
					{
						item.DisplayStyle = style == CommandStyle.Text || item.Image == null ? ToolStripItemDisplayStyle.Text
							: style == CommandStyle.TextImage ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
					}
					break;
			}
			items.Add(new KeyValuePair<UICommand, ToolStripItem>(command, item));
			Update(command, item);
			return item;
		}

		internal void RefreshItems()
		{
			foreach (KeyValuePair<UICommand, ToolStripItem> pair in items)
			{
				Update(pair.Key, pair.Value);
			}
		}

		private static void Update(UICommand command, ToolStripItem item)
		{
			item.Available = command.Visible == InheritableBoolean.True;
			item.Enabled = command.Enabled == InheritableBoolean.True;
			if (item is ToolStripSeparator || item is ToolStripControlHost)
			{
				return;
			}
			item.Text = command.Text;
			item.ToolTipText = string.IsNullOrEmpty(command.ToolTipText) ? command.Text.Replace("&", string.Empty) : command.ToolTipText;
			bool check = command.Checked == InheritableBoolean.True;
			if (item is ToolStripMenuItem)
			{
				((ToolStripMenuItem)item).Checked = check;
			}
			else if (item is ToolStripButton)
			{
				((ToolStripButton)item).Checked = check;
			}
		}
	}

	/// <summary>A tool bar, or a menu bar for CommandBarType.Menu, showing its command entries.</summary>
	public class UICommandBar : ToolStrip, ISupportInitialize
	{
		private readonly UICommandCollection commands;
		private ItemBuilder builder;
		private bool shown = true;

		public UICommandBar()
		{
			commands = new UICommandCollection(Build);
		}

		public UICommandCollection Commands { get { return commands; } }
		public CommandBarType CommandBarType { get; set; }
		public UICommandManager CommandManager { get; set; }
		public CommandStyle CommandsStyle { get; set; }
		public string Key { get; set; }
		public int RowIndex { get; set; }
		public int MergeRowOrder { get; set; }
		public InheritableBoolean LockCommandBar { get; set; }
		public Point FloatingLocation { get; set; }
		public Size FloatingSize { get; set; }

		/// <summary>Whether the bar is to be shown, whether or not its form is on screen yet.</summary>
		public new bool Visible
		{
			get { return shown; }
			set
			{
				shown = value;
				base.Visible = value;
				if (Parent != null)
				{
					Parent.PerformLayout();
				}
			}
		}

		internal void Build()
		{
			if (CommandManager == null || !CommandManager.Built)
			{
				return;
			}
			if (builder == null)
			{
				builder = new ItemBuilder(CommandManager);
			}
			builder.Clear();
			Items.Clear();
			GripStyle = CommandBarType == CommandBarType.Menu ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible;
			builder.Fill(Items, commands, CommandBarType == CommandBarType.Menu, CommandsStyle, ImageList ?? CommandManager.ImageList);
		}

		internal void RefreshItems()
		{
			if (builder != null)
			{
				builder.RefreshItems();
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A context menu filled with its command entries each time it opens.</summary>
	public class UIContextMenu : Component, ISupportInitialize
	{
		private readonly UICommandCollection commands = new UICommandCollection(delegate { });
		private readonly ContextMenuStrip strip = new ContextMenuStrip();
		private ItemBuilder builder;
		private bool opening;
		private bool closeRequested;

		public UIContextMenu()
		{
			strip.Opening += StripOpening;
		}

		public event EventHandler Popup;

		public UICommandCollection Commands { get { return commands; } }
		public UICommandManager CommandManager { get; set; }
		public string Key { get; set; }

		internal ContextMenuStrip Strip { get { return strip; } }

		private void StripOpening(object sender, CancelEventArgs e)
		{
			strip.Items.Clear();
			if (CommandManager != null)
			{
				builder = new ItemBuilder(CommandManager);
				builder.Fill(strip.Items, commands, true, CommandStyle.Standard, CommandManager.ImageList);
			}
			opening = true;
			closeRequested = false;
			try
			{
				if (Popup != null)
				{
					Popup(this, EventArgs.Empty);
				}
			}
			finally
			{
				opening = false;
			}
			e.Cancel = closeRequested || strip.Items.Count == 0;
		}

		internal void RefreshItems()
		{
			if (builder != null)
			{
				builder.RefreshItems();
			}
		}

		/// <summary>Shows the menu at the mouse position over the given control.</summary>
		public void Show(Control control)
		{
			strip.Show(control, control.PointToClient(Cursor.Position));
		}

		public void Close()
		{
			if (opening)
			{
				closeRequested = true;
			}
			else
			{
				strip.Close();
			}
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				strip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>Panel holding command bars in rows, by their RowIndex, and as high as they need.</summary>
	public class UIRebar : Panel, ISupportInitialize
	{
		private readonly UICommandBarCollection commandBars = new UICommandBarCollection();

		public UICommandBarCollection CommandBars { get { return commandBars; } }
		public UICommandManager CommandManager { get; set; }

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			List<UICommandBar> bars = Controls.OfType<UICommandBar>().Where(b => b.Visible).OrderBy(b => b.RowIndex).ToList();
			int y = 0;
			foreach (IGrouping<int, UICommandBar> row in bars.GroupBy(b => b.RowIndex))
			{
				int x = 0;
				int height = 0;
				bool alone = row.Count() == 1;
				foreach (UICommandBar bar in row)
				{
					bar.Dock = DockStyle.None;
					bar.AutoSize = false;
					Size size = bar.GetPreferredSize(Size.Empty);
					int width = alone || bar.CommandBarType == CommandBarType.Menu ? Width - x : size.Width;
					bar.SetBounds(x, y, width, size.Height);
					x += width;
					height = Math.Max(height, size.Height);
				}
				y += height;
			}
			if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
			{
				Height = y;
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UICommandManager : Component, ISupportInitialize
	{
		private static readonly List<UICommandManager> built = new List<UICommandManager>();
		private readonly UICommandCollection commands;
		private readonly UICommandBarCollection commandBars = new UICommandBarCollection();
		private readonly UIContextMenuCollection contextMenus = new UIContextMenuCollection();
		private readonly UICommandCategoryCollection categories = new UICommandCategoryCollection();
		private readonly CommandsBuiltInTextCollection builtInTexts = new CommandsBuiltInTextCollection();

		public UICommandManager()
		{
			commands = new UICommandCollection(Rebuild);
		}

		public UICommandManager(IContainer container) : this()
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public event CommandEventHandler CommandClick;
		public event CommandEventHandler CommandPopup;

		public UICommandCollection Commands { get { return commands; } }
		public UICommandBarCollection CommandBars { get { return commandBars; } }
		public UIContextMenuCollection ContextMenus { get { return contextMenus; } }
		public UICommandCategoryCollection Categories { get { return categories; } }
		public CommandsBuiltInTextCollection BuiltInTexts { get { return builtInTexts; } }
		public UIRebar TopRebar { get; set; }
		public UIRebar BottomRebar { get; set; }
		public UIRebar LeftRebar { get; set; }
		public UIRebar RightRebar { get; set; }
		public Control ContainerControl { get; set; }
		public Guid Id { get; set; }
		public ImageList ImageList { get; set; }
		public bool LockCommandBars { get; set; }
		public InheritableBoolean AllowCustomize { get; set; }
		public InheritableBoolean ShowAddRemoveButton { get; set; }
		public InheritableBoolean ShowCustomizeButton { get; set; }
		public bool ShowQuickCustomizeMenu { get; set; }
		public bool ShowShortcutInToolTips { get; set; }

		internal bool Built { get; private set; }

		/// <summary>Makes the menu of each control found in the given component's place the given context menu (null removes it).</summary>
		public void SetContextMenu(Component component, UIContextMenu contextMenu)
		{
			Control control = component as Control;
			if (control != null)
			{
				control.ContextMenuStrip = contextMenu == null ? null : contextMenu.Strip;
			}
		}

		/// <summary>Lets the user show or hide the tool bars.</summary>
		public void ShowCustomizeDialog()
		{
			using (Form dialog = new Form())
			{
				CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				foreach (UICommandBar bar in commandBars)
				{
					list.Items.Add(string.IsNullOrEmpty(bar.Text) ? bar.Key : bar.Text, bar.Visible);
				}
				list.ItemCheck += (s, e) => commandBars[e.Index].Visible = e.NewValue == CheckState.Checked;
				dialog.Text = builtInTexts[CommandsBuiltInText.CustomizeDialog];
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				dialog.Controls.Add(list);
				dialog.ShowDialog(ContainerControl == null ? null : ContainerControl.FindForm());
			}
		}

		internal void OnCommandClick(UICommand entry)
		{
			UICommand command = entry.BaseCommand;
			if (command.CommandType == CommandType.CheckBox)
			{
				command.IsChecked = !command.IsChecked;
			}
			if (CommandClick != null)
			{
				CommandClick(this, new CommandEventArgs(command));
			}
		}

		internal void OnCommandPopup(UICommand command)
		{
			if (CommandPopup != null)
			{
				CommandPopup(this, new CommandEventArgs(command));
			}
		}

		/// <summary>Builds the bars again from their commands.</summary>
		internal void Rebuild()
		{
			if (!Built)
			{
				return;
			}
			Adopt(commands);
			foreach (UIContextMenu menu in contextMenus)
			{
				Adopt(menu.Commands);
			}
			foreach (UICommandBar bar in commandBars)
			{
				Adopt(bar.Commands);
				if (bar.CommandManager == null)
				{
					bar.CommandManager = this;
				}
				if (bar.Parent == null && TopRebar != null)
				{
					TopRebar.Controls.Add(bar);
				}
				bar.Build();
			}
			foreach (UIRebar rebar in new[] { TopRebar, BottomRebar, LeftRebar, RightRebar })
			{
				if (rebar != null)
				{
					rebar.PerformLayout();
				}
			}
		}

		/// <summary>Ties the commands and their sub-commands to this manager, so entries find their base command.</summary>
		private void Adopt(UICommandCollection list)
		{
			foreach (UICommand command in list)
			{
				command.manager = this;
				Adopt(command.Commands);
			}
		}

		/// <summary>Shows the commands' present Text, Enabled, Visible and Checked on their items.</summary>
		internal void RefreshItems()
		{
			foreach (UICommandBar bar in commandBars)
			{
				bar.RefreshItems();
			}
			foreach (UIContextMenu menu in contextMenus)
			{
				menu.RefreshItems();
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Built = true;
			Rebuild();
			if (built.Count == 0)
			{
				Application.AddMessageFilter(new ShortcutFilter());
			}
			built.Add(this);
		}

		protected override void Dispose(bool disposing)
		{
			built.Remove(this);
			base.Dispose(disposing);
		}

		/// <summary>
		/// A key pressed where a manager's ContainerControl holds the focus runs that manager's enabled, visible
		/// command of that Shortcut, the innermost container's first. A text box keeps the keys typed in it.
		/// </summary>
		private class ShortcutFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				Control focused = Control.FromHandle(m.HWnd);
				if ((m.Msg != 0x100 && m.Msg != 0x104) || focused == null || focused is TextBoxBase)
				{
					return false;
				}
				Shortcut key = (Shortcut)(((Keys)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys);
				foreach (UICommandManager manager in built.Where(b => b.ContainerControl != null && (b.ContainerControl == focused || b.ContainerControl.Contains(focused)))
					.OrderByDescending(b => Depth(b.ContainerControl)).ToList())
				{
					UICommand command = manager.commands.FirstOrDefault(c => c.Shortcut == key && c.Enabled == InheritableBoolean.True && c.Visible == InheritableBoolean.True);
					if (command != null)
					{
						manager.OnCommandClick(command);
						return true;
					}
				}
				return false;
			}

			private static int Depth(Control control)
			{
				return control.Parent == null ? 0 : 1 + Depth(control.Parent);
			}
		}
	}
}
