using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	public class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main( string[] args )
		{
			// Both calls must come before the first window is created.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false );
			Application.Run( new Sample() );
		}
	}
}
