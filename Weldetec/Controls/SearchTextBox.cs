using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Weldetec.Properties;

namespace Weldetec.Controls
{
	/// <summary>
	/// A TextBox-based control that has a search icon on the right.  This given the control
	/// a slicker, modern look.  Clicking on the icon can clear the text.  Also, a cue prompt
	/// is displayed in light gray when the TextBox is empty.  E.g. "Search"
	/// </summary>
	public class SearchTextBox : TextBox
	{
		#region Pinvoke

		/// <summary>
		/// Sends a message to a window.
		/// </summary>
		/// <param name="hWnd">Handle to the TextBox</param>
		/// <param name="msg">Message</param>
		/// <param name="wp">WParam</param>
		/// <param name="lp">LParam</param>
		/// <returns>Return code.</returns>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

		#endregion

		/// <summary>
		/// Creates a new Search text box.
		/// </summary>
		public SearchTextBox()
		{
			TextChanged += OnTextChanged;

			Label = new Label { Cursor = Cursors.Default };
			// A change in the label's size reruns the layout, so the position and text margin
			// follow the new width.
			Label.SizeChanged += (o, e)=> OnResize(e);
			Label.Image = Resources.MagnifyingGlass;
			Label.MouseEnter += OnEnterLabel;
			Label.MouseLeave += OnLeaveLabel;
			Label.Click += OnClickLabel;
			Controls.Add(Label);
		}

		/// <summary>
		/// Gets the Label control that acts a button on the right.
		/// </summary>
		public Label Label
		{ get; }

		/// <summary>
		/// Resizes the control.
		/// </summary>
		/// <param name="e">Contains the NewSize.</param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// The label is a square two pixels larger than the client height, placed at y = -1 so
			// it overhangs the border by one pixel on each side. For example, a client height of
			// 20 gives a 22x22 label at (ClientWidth - 22, -1).
			Label.Size = new Size(ClientSize.Height + 2, ClientSize.Height + 2);
			Label.Location = new Point(ClientSize.Width - Label.Width, -1);

			// set the text indent so that the user doesn't compete with the magnifying glass.
			SendMessage(Handle, 0xd3, (IntPtr)2, (IntPtr)(Label.Width << 16)); // EM_SETMARGINS=211, EC_RIGHTMARGIN=2
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// Whitespace-only text keeps the magnifying glass, but a click still clears it.
			if (string.IsNullOrWhiteSpace(Text))
				Label.Image = Resources.MagnifyingGlass;
			else
				Label.Image = Resources.BlackX;
		}

		private void OnEnterLabel(object sender, EventArgs e)
		{
			Label.BackColor = Color.LightBlue;
		}

		private void OnLeaveLabel(object sender, EventArgs e)
		{
			Label.BackColor = Color.Transparent;
		}

		private void OnClickLabel(object sender, EventArgs e)
		{
			Text = string.Empty;
		}

		#region Cue

		string mCue = "Search";

		/// <summary>
		/// Gets or sets the cue to be displayed when the TextBox is empty.
		/// </summary>
		public string Cue
		{
			get { return mCue; }
			set
			{
				mCue = value;
				updateCue();
			}
		}

		private void updateCue()
		{
			// Without a handle the message cannot be sent, so OnHandleCreated sends the cue later.
			// An empty cue is never sent, so the last cue sent stays shown.
			if ((!IsHandleCreated) || (string.IsNullOrEmpty(mCue))) return;
			IntPtr cuePtr = Marshal.StringToHGlobalUni(mCue);
			// A wParam of 1 keeps the cue visible while the box has focus, until text is typed.
			SendMessage(Handle, 0x1501, (IntPtr)1, cuePtr); // EM_SETCUEBANNER=5377
			// Freeing here is possible because SendMessage returns only after the message is
			// handled.
			Marshal.FreeHGlobal(cuePtr);
		}

		/// <summary>
		/// Overridden. Called when the handle is created, so we can update the Cue banner.
		/// </summary>
		/// <param name="e">Not used.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			updateCue();
		}
		#endregion

		/// <summary>
		/// Transfers LabelClick events from the label so that they can be redirected.
		/// </summary>
		public event EventHandler LabelClick
		{
			// Handlers attach straight to Label.Click, so they run alongside OnClickLabel and
			// receive the Label as sender.
			add { Label.Click += value; }
			remove { Label.Click -= value; }
		}
	}
}
