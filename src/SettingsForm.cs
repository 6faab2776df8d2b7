using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZenviNex;

#region SettingsForm class

/// <summary>
/// Dialog for selecting the zoom factor.
/// </summary>
partial class SettingsForm
{
	#region Data
	private bool setDirtyFlag;
	private ILog _log;
	private ICustomContext _context;
	private IAppSettingsStore _settings;
	private ContextChangedHandler changed;
	#endregion
	#region Event handling
	/// <summary>
	/// Handles a change of the selected zoom.
	/// </summary>
	internal delegate void ContextChangedHandler(object sender, ContextEventArgs e);

	/// <summary>
	/// Registers a handler that is called when the zoom changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void AddContextChangedHandler(ContextChangedHandler handler)
	{
		changed = (ContextChangedHandler)Delegate.Combine(changed, handler);
	}

	/// <summary>
	/// Unregisters a handler that is called when the zoom changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void RemoveContextChangedHandler(ContextChangedHandler handler)
	{
		changed = (ContextChangedHandler)Delegate.Remove(changed, handler);
	}
	#endregion
	#region Other methods
	internal ICustomContext GetContext()
	{
		if (_context == null)
		{
			_context = new CustomContext();
		}
		return _context;
	}
	/// <summary>
	/// Gets the logger.
	/// </summary>
	protected ILog GetLog()
	{
		if (_log == null)
		{
			_log = AppBootstrap.GetInstance().LoggingHandler.GetLog(GetType());
		}
		return _log;
	}
	
	private IAppSettingsStore GetSettings()
	{
		if (_settings == null)
		{
			_settings = SettingsManager.GetInstance();
		}
		return _settings;
	}

	private bool SetDirtyFlag
	{
		get { return setDirtyFlag; }
		set { setDirtyFlag = value; }
	}

	private void UpdateButtonState()
	{
		buttonPercentage.Enabled = SetDirtyFlag;
	}
	
	/// <summary>
	/// Takes over the zoom from the context when the form is loaded.
	/// </summary>
	private void SettingsForm_Load(object sender, EventArgs e)
	{
		try
		{
			if (GetContext()[StringTable.LookupString(-1936537678)] != null)
			{
				int zoom = Convert.ToInt32(GetContext()[StringTable.LookupString(-1936537678)]);
				if (zoom != 0)
				{
					trackBarZoom.Value = zoom;
					numericZoom.Value = Convert.ToDecimal(zoom);
				}
			}
			SetDirtyFlag = false;
			UpdateButtonState();
			UpdateVisualStyles();
			this.MinimumSize = this.Size;
			LoadSizeFromSettings();
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}
	#endregion
	#region LoadFromSettings
	
	private void LoadSizeFromSettings()
	{
		SettingsDto settings = GetSettings().GetSettings2();
		if(settings != null)
		{
			FormSettingsDto formSettings = settings.ZoomSettings;
			if(formSettings != null)
			{
				Rectangle bounds = new Rectangle(formSettings.Left, formSettings.Top, 
					formSettings.Width, formSettings.Height);
				if(!bounds.IsEmpty)
				{
					this.Bounds = bounds;
				}
			}
		}
	}
	#endregion
	#region SaveToSettings
	
	/// <summary>
	/// SaveSettings
	/// </summary>
	private void SaveSettings()
	{
		SettingsDto settings = GetSettings().GetSettings2();
		FormSettingsDto formSettings = new FormSettingsDto();
		// Get our correct location and size:
		if(WindowState == FormWindowState.Normal)
		{
			formSettings.Left = this.Left;
			formSettings.Top = this.Top;
			formSettings.Width = this.Width;
			formSettings.Height = this.Height;
		}
		else
		{
			// Obtain the normal bounds because form is maximized or minimized:
			object normalBounds = PropertyUtilities.GetProperty(this, "NormalBounds");
			if(normalBounds != null)
			{
				Rectangle bounds = (Rectangle)normalBounds;
				formSettings.Left = bounds.Left;
				formSettings.Top = bounds.Top;
				formSettings.Width = bounds.Width;
				formSettings.Height = bounds.Height;
			}
		}
		
		settings.ZoomSettings = formSettings;
	}
	#endregion
	#region Private/protected methods
	/// <summary>
	///	Update the visual styles
	/// </summary>
	protected void UpdateVisualStyles()
	{
		string key = typeof(IVisualStylesHandler).FullName;
		ICustomContext context = AppBootstrap.GetInstance().Context;
		IVisualStylesHandler styler = context[key] as IVisualStylesHandler;
		if(styler != null)
		{
			styler.UpdateControls(this);
		}
	}
	/// <summary>
	/// Stores the zoom in the context and notifies the registered handlers.
	/// </summary>
	private bool CallEvent()
	{
		GetContext()[StringTable.LookupString(-1936537678)] = this.trackBarZoom.Value;
		if (changed != null)
		{
			changed(this, new ContextEventArgs(GetContext()));
		}
		return false;
	}
	
	/// <summary>
	/// TrackBarZooms the validating.
	/// </summary>
	private void trackBarZoom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
	{
		try
		{
			if (trackBarZoom.Value < trackBarZoom.Minimum)
			{
				errors.SetError(trackBarZoom, ApplicationUtilities.FormatResourceString(ResourceHelper.GetResourceName("Viewer.ZoomForm"), StringTable.LookupString(-1936615948), new object[] { trackBarZoom.Minimum }));
				e.Cancel = true;
				return;
			}
			if (trackBarZoom.Value > trackBarZoom.Maximum)
			{
				errors.SetError(trackBarZoom, ApplicationUtilities.FormatResourceString(ResourceHelper.GetResourceName("Viewer.ZoomForm"), StringTable.LookupString(-1936616052), new object[] { trackBarZoom.Maximum }));
				e.Cancel = true;
				return;
			}
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}
	
	/// <summary>
	/// numericZooms the validating.
	/// </summary>
	private void numericZoom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
	{
		try
		{
			if (numericZoom.Value < numericZoom.Minimum)
			{
				errors.SetError(numericZoom, ApplicationUtilities.FormatResourceString(ResourceHelper.GetResourceName("Viewer.ZoomForm"), StringTable.LookupString(-1936615948), new object[] { numericZoom.Minimum }));
				e.Cancel = true;
				return;
			}
			if (numericZoom.Value > numericZoom.Maximum)
			{
				errors.SetError(numericZoom, ApplicationUtilities.FormatResourceString(ResourceHelper.GetResourceName("Viewer.ZoomForm"), StringTable.LookupString(-1936616052), new object[] { numericZoom.Maximum }));
				e.Cancel = true;
				return;
			}
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}

	private void numericZoom_ValueChanged(object sender, EventArgs e)
	{
		try
		{
			SetDirtyFlag = true;
			trackBarZoom.Value = (int)numericZoom.Value;
			UpdateButtonState();
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}

	private void trackBarZoom_ValueChanged(object sender, EventArgs e)
	{
		try
		{
			numericZoom.Value = (decimal)trackBarZoom.Value;
			numericZoom.Update();
			SetDirtyFlag = true;
			UpdateButtonState();
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}
	
	/// <summary>
	/// Saves the window bounds when the form closes.
	/// </summary>
	private void SettingsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		try
		{
			SaveSettings();
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}
	
	private void OkButtonClick(object sender, EventArgs e)
	{
		try
		{
			if (SetDirtyFlag)
			{
				if (CallEvent())
				{
					SetDirtyFlag = false;
				}
			}
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}
	
	/// <summary>
	/// Applies the selected zoom without closing the form.
	/// </summary>
	private void buttonPercentage_Click(object sender, EventArgs e)
	{
		try
		{
			if (SetDirtyFlag)
			{
				if (CallEvent())
				{
					SetDirtyFlag = false;
				}
			}
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}

	private void buttonHelp_Click(object sender, EventArgs e)
	{
		try
		{
			string helpNamespace = hlp.HelpNamespace;
			HelpNavigator navigator = hlp.GetHelpNavigator(this);
			string keyword = hlp.GetHelpKeyword(this);
			Help.ShowHelp(this, helpNamespace, navigator, keyword);
		}
		catch (Exception ex)
		{
			GetLog().WriteException(this, ex);
		}
	}
	#endregion
}
#endregion
