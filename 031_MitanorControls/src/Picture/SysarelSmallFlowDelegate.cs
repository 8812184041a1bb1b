namespace Mitanor.Controls.Picture 
{
	/// <summary>
	/// Summary description for SysarelSmallFlowDelegate.
	/// </summary>
	public delegate void SysarelSmallFlowDelegate(object sender, SysarelSmallFlowEventArgs e);
}
