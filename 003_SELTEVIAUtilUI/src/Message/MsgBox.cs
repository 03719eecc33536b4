using System;
using System.Windows.Forms;

using SELTEVIA.Util.Logging;

namespace SELTEVIA.UtilUI.Message {
	#region Class MsgBox
	/// <summary>
	/// A helper methods related to message boxes.
	/// </summary>
	public static class MsgBox {
		private static readonly ILog	m_log;
		private static string			m_defaultCaption			= string.Empty;
		private static string			m_defaultInfoCaption		= "Info";
		private static string			m_defaultWarningCaption	= "Warning";
		private static string			m_defaultErrorCaption	= "Error";
		private static string			m_defaultYesNoCaption	= "Confirm";
		private static bool				m_detailsToolTipEnabled = false;
		private static IMsgBoxProvider	m_provider;

		#region Constructor
		/// <summary>
		/// Static constructor
		/// </summary>
		static MsgBox() {
			m_log = LogManager.GetLogger(typeof(MsgBox));
		}
		#endregion

		#region DefaultCaption
		/// <summary>
		/// Gets or sets the default message caption.
		/// </summary>
		public static string DefaultCaption {
			get { return m_defaultCaption; }
			set { m_defaultCaption = value; }
		}
		#endregion

		#region DefaultInfoCaption
		/// <summary>
		/// Gets or sets information message caption.
		/// </summary>
		public static string DefaultInfoCaption {
			get { return m_defaultInfoCaption; }
			set { m_defaultInfoCaption = value; }
		}
		#endregion

		#region DefaultWarningCaption
		/// <summary>
		/// Gets or sets warning message caption.
		/// </summary>
		public static string DefaultWarningCaption {
			get { return m_defaultWarningCaption; }
			set { m_defaultWarningCaption = value; }
		}
		#endregion

		#region DefaultErrorCaption
		/// <summary>
		/// Gets or sets error message caption.
		/// </summary>
		public static string DefaultErrorCaption {
			get { return m_defaultErrorCaption; }
			set { m_defaultErrorCaption = value; }
		}
		#endregion
		
		#region DefaultYesNoCaption
		/// <summary>
		/// Gets or sets yes/no message caption.
		/// </summary>
		public static string DefaultYesNoCaption {
			get { return m_defaultYesNoCaption; }
			set { m_defaultYesNoCaption = value; }
		}
		#endregion
		
		#region DetailsToolTipEnabled
		/// <summary>
		/// Gets or sets whether a tooltip is shown in the message box when the details property is set.
		/// </summary>
		public static bool DetailsToolTipEnabled {
			get { return m_detailsToolTipEnabled; }
			set { m_detailsToolTipEnabled = value; }
		}
		#endregion

		#region Provider
		/// <summary>
		/// Gets or sets the message box provider.
		/// </summary>
		public static IMsgBoxProvider Provider {
			get { return m_provider; }
			set { m_provider = value; }
		}
		#endregion

		#region Show
		/// <summary>
		/// Shows a message box using caption, text, icon, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, MsgBoxButtons buttons, MsgBoxIcon icon) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultCaption, buttons, icon, MsgBoxDefaultButton.None));
		}

		/// <summary>
		/// Shows a message box using caption, text, icon, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, object details, MsgBoxButtons buttons, MsgBoxIcon icon) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultCaption, details, buttons, icon, MsgBoxDefaultButton.None));
		}

		/// <summary>
		/// Shows a message box using text, caption, icon, default button, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <param name="defaultButton">One of the MsgBoxDefaultButton values that specifies the default button for the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, MsgBoxButtons buttons, MsgBoxIcon icon, MsgBoxDefaultButton defaultButton) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultCaption, buttons, icon, defaultButton));
		}

		/// <summary>
		/// Shows a message box using text, caption, details, icon, default button, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <param name="defaultButton">One of the MsgBoxDefaultButton values that specifies the default button for the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, object details, MsgBoxButtons buttons, MsgBoxIcon icon, MsgBoxDefaultButton defaultButton) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultCaption, details, buttons, icon, defaultButton));
		}

		/// <summary>
		/// Shows a message box using caption, text, icon, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the title bar of the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, string caption, MsgBoxButtons buttons, MsgBoxIcon icon) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, caption, buttons, icon, MsgBoxDefaultButton.None));
		}

		/// <summary>
		/// Shows a message box using caption, text, icon, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the title bar of the message box.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, string caption, object details, MsgBoxButtons buttons, MsgBoxIcon icon) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, caption, details, buttons, icon, MsgBoxDefaultButton.None));
		}

		/// <summary>
		/// Shows a message box using text, caption, icon, default button, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the title bar of the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <param name="defaultButton">One of the MsgBoxDefaultButton values that specifies the default button for the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, string caption, MsgBoxButtons buttons, MsgBoxIcon icon, MsgBoxDefaultButton defaultButton) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, caption, buttons, icon, defaultButton));
		}

		/// <summary>
		/// Shows a message box using text, caption, details, icon, default button, and button parameters.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the title bar of the message box.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <param name="buttons">One of the MsgBoxButtons values that specifies which buttons to display in the message box.</param>
		/// <param name="icon">One of the MsgBoxIcon values that specifies which icon to display in the message box.</param>
		/// <param name="defaultButton">One of the MsgBoxDefaultButton values that specifies the default button for the message box.</param>
		/// <returns> One of the MsgBoxResult values.</returns>
		public static MsgBoxResult Show(IWin32Window owner, string text, string caption, object details, MsgBoxButtons buttons, MsgBoxIcon icon, MsgBoxDefaultButton defaultButton) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, caption, details, buttons, icon, defaultButton));
		}
		#endregion

		#region Info
		/// <summary>
		/// Shows the information message box.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		public static void Info(IWin32Window owner, string text) {
			ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultInfoCaption, MsgBoxButtons.OK, MsgBoxIcon.Info, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows the information message box (yes no buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool InfoYesNo(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.Info, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows the information message box (no yes buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool InfoNoYes(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.Info, MsgBoxDefaultButton.Button2))
				== MsgBoxResult.Yes);
		}
		#endregion
		
		#region Warning
		/// <summary>
		/// Shows the warning message box.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		public static void Warning(IWin32Window owner, string text) {
			ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultWarningCaption, MsgBoxButtons.OK, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows the warning message box.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		public static void Warning(IWin32Window owner, string text, object details) {
			ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultWarningCaption, details, MsgBoxButtons.OK, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows the warning message box (retry cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool WarningRetryCancel(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultWarningCaption, MsgBoxButtons.RetryCancel, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Retry);
		}

		/// <summary>
		/// Shows the warning message box (retry cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool WarningRetryCancel(IWin32Window owner, string text, object details) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultWarningCaption, details, MsgBoxButtons.RetryCancel, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Retry);
		}
		
		/// <summary>
		/// Shows the warning message box (yes no buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool WarningYesNo(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows the warning message box (yes no buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool WarningYesNo(IWin32Window owner, string text, object details) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNo, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows the warning message box (no yes buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool WarningNoYes(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button2))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows the warning message box (no yes buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static bool WarningNoYes(IWin32Window owner, string text, object details) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNo, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button2))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows the warning message box (yes no cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult WarningYesNoCancel(IWin32Window owner, string text) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows the warning message box (yes no cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult WarningYesNoCancel(IWin32Window owner, string text, object details) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows the warning message box (no yes cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult WarningNoYesCancel(IWin32Window owner, string text) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button2));
		}

		/// <summary>
		/// Shows the warning message box (no yes cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult WarningNoYesCancel(IWin32Window owner, string text, object details) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Warning, MsgBoxDefaultButton.Button2));
		}
		#endregion

		#region Error
		/// <summary>
		/// Shows the error message box.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		public static void Error(IWin32Window owner, string text) {
			ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultErrorCaption, MsgBoxButtons.OK, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows the error message box.
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		public static void Error(IWin32Window owner, string text, object details) {
			ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultErrorCaption, details, MsgBoxButtons.OK, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows the error message box (retry cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool ErrorRetryCancel(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultErrorCaption, MsgBoxButtons.RetryCancel, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Retry);
		}

		/// <summary>
		/// Shows the error message box (retry cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool ErrorRetryCancel(IWin32Window owner, string text, object details) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultErrorCaption, details, MsgBoxButtons.RetryCancel, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Retry);
		}

		/// <summary>
		/// Shows error the message box (yes no buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool ErrorYesNo(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows error the message box (yes no buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool ErrorYesNo(IWin32Window owner, string text, object details) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNo, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows error the message box (no yes buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool ErrorNoYes(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.Error, MsgBoxDefaultButton.Button2))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows error the message box (no yes buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool ErrorNoYes(IWin32Window owner, string text, object details) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNo, MsgBoxIcon.Error, MsgBoxDefaultButton.Button2))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows error the message box (yes no cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult ErrorYesNoCancel(IWin32Window owner, string text) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows error the message box (yes no cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult ErrorYesNoCancel(IWin32Window owner, string text, object details) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Error, MsgBoxDefaultButton.Button1));
		}

		/// <summary>
		/// Shows error the message box (no yes cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult ErrorNoYesCancel(IWin32Window owner, string text) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Error, MsgBoxDefaultButton.Button2));
		}

		/// <summary>
		/// Shows error the message box (no yes cancel buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <param name="details">The details information to include in the message box.</param>
		/// <returns>A value indicating the users selection.</returns>
		public static MsgBoxResult ErrorNoYesCancel(IWin32Window owner, string text, object details) {
			return ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, details, MsgBoxButtons.YesNoCancel, MsgBoxIcon.Error, MsgBoxDefaultButton.Button2));
		}
		#endregion

		#region YesNo
		/// <summary>
		/// Shows the message box (yes no buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool YesNo(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.None, MsgBoxDefaultButton.Button1))
				== MsgBoxResult.Yes);
		}

		/// <summary>
		/// Shows the message box (no yes buttons).
		/// </summary>
		/// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level window that owns the modal dialog box.</param>
		/// <param name="text">The message text.</param>
		/// <returns>A value indicating whether the user's is selected.</returns>
		public static bool NoYes(IWin32Window owner, string text) {
			return (ShowMsgBox(new MsgBoxEventArgs(owner, text, DefaultYesNoCaption, MsgBoxButtons.YesNo, MsgBoxIcon.None, MsgBoxDefaultButton.Button2))
				== MsgBoxResult.Yes);
		}
		#endregion
		
		#region Private Methods
		private static MsgBoxResult ShowMsgBox(MsgBoxEventArgs e) {
			bool isInvoke = false;
			try {
				if (m_provider != null) {
					return m_provider.ShowMsgBox(e);
				}

				Control c = null;
				if ((e.Owner != null) && (e.Owner is Control)) {
					c = e.Owner as Control;
				}
				if ((c != null) && (c.InvokeRequired)) {
					isInvoke = true;
					object result = c.Invoke(new ShowMsgBoxEventHandler(ShowMsgBox), e);
					return (MsgBoxResult)result;
				} else {
					return MsgBoxHelper.GetMsgBoxResult(DefaultMsgBoxForm.ShowDialog(e));
				}
			} catch( Exception ex ) {
				m_log.Fatal(string.Format("An unexpected error occurred displaying the message box (didInvoke={0})!", isInvoke), ex);
				throw;
			}
		}
		#endregion
	}
	#endregion
}
