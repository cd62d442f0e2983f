using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
	#region WebBrowserDev

	/// <summary>
	/// WebBrowser를 상속받아 일부 기능 변경
	/// </summary>
	public class WebBrowserDev : WebBrowser
	{
		#region 멤버변수

		private IContainer components = null;

		#endregion

		#region 함수

		#region 생성자와 소멸자

		public WebBrowserDev()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registering with the container lets the designer's container dispose this control.
		/// </summary>
		public WebBrowserDev(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		#endregion

		#region Dispose()

		protected override void Dispose(bool disposing)
		{
			// Only the component container created in InitializeComponent is disposed here;
			// base.Dispose still runs in every case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region InitializeComponent()

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

		#endregion
	}
	#endregion
}
