/*
 * Shared drawing and resource helpers for owner-drawn list and combo boxes. Images are loaded from
 * PNG resources embedded in the assembly, and DrawItem paints a selection-aware background, an
 * icon and the item's Name for lists of IUserAdministratorDataObject.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace UserAdministrator2
{
	class GUIHelper
	{
		public static Image UserImage
		{
			get
			{
				return GetImage("UserIcon");
			}
		}		

		public static Image FunctionGroupImage
		{
			get
			{
				return GetImage("FunctionRightGroupIcon");
			}
		}

		public static Image DataAccessGroupImage
		{
			get
			{
				return GetImage("DataAccessRightGroupIcon");
			}
		}

		public static void DrawItemBackground(Control control, DrawItemEventArgs e)
		{
			// The per-call brush uses the control's own back color. A selected item swaps it for
			// the shared UISettings.SelectionBrush, and only the per-call brush is disposed, so
			// the shared one stays usable.
			Brush backgroundBrush = new SolidBrush(control.BackColor);
			
			if ((e.State & DrawItemState.Selected) != 0)
			{
				backgroundBrush.Dispose();
				backgroundBrush = UISettings.SelectionBrush;
			}

			e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
			if (backgroundBrush != UISettings.SelectionBrush)
				backgroundBrush.Dispose();
			e.DrawFocusRectangle();
		}

		public static Image GetImage(string identifier)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			// The resource name is built as UserAdministrator2.Resources.<identifier>.png, so
			// "UserIcon" loads UserAdministrator2.Resources.UserIcon.png; an unknown identifier
			// returns null.
			Stream stream = assembly.GetManifestResourceStream("UserAdministrator2.Resources." + identifier + ".png");
			if (stream == null)
			{
				return null;
			}
			return Image.FromStream(stream);
		}

		public static void DrawUser(object sender, DrawItemEventArgs e)
		{
			DrawItem(sender, e, UserImage);
		}

		public static void DrawFunctionGroup(object sender, DrawItemEventArgs e)
		{
			DrawItem(sender, e, FunctionGroupImage);
		}

		public static void DrawDataAccessGroup(object sender, DrawItemEventArgs e)
		{
			DrawItem(sender, e, DataAccessGroupImage);
		}

		// Draw data object with image in list box or combo box
		public static void DrawItem(object sender, DrawItemEventArgs e, Image image)
		{
			if (e.Index < 0)
			{
				return;
			}
			Control listBox = (Control)sender;
			// Any sender that is not a ComboBox is cast to ListBox, so only these two control
			// types are handled.
			IList items = sender is ComboBox ? (IList)((ComboBox)sender).Items : ((ListBox)sender).Items;
			DrawItemBackground(sender as Control, e);
			e.Graphics.DrawImage(image, new Point(2, e.Bounds.Y));
			IUserAdministratorDataObject userObject = (IUserAdministratorDataObject)items[e.Index];
			e.Graphics.DrawString(
				userObject.Name,
				listBox.Font,
				Brushes.Black,
				e.Bounds.X + image.Width + 5,
				e.Bounds.Y);
		}
	}
}
