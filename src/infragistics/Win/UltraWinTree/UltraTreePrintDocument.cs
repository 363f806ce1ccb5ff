using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A print document for printing a tree; while the tree prints, it measures with this document's graphics.
	/// </summary>
	public class UltraTreePrintDocument : PrintDocument
	{
		#region PrintColorStyle

		/// <summary>
		/// How colours are rendered when printing.
		/// </summary>
		public ColorRenderMode PrintColorStyle
		{
			get { return this.printColorStyle; }
		}

		#endregion PrintColorStyle

		#region GetMeasurementGraphics

		/// <summary>
		/// Returns a graphics object to measure with: the printer's when one is installed, else the screen's.
		/// </summary>
		public Graphics GetMeasurementGraphics( )
		{
			if ( null == this.measurementGraphics )
			{
				try
				{
					if ( this.PrinterSettings.IsValid )
						this.measurementGraphics = this.PrinterSettings.CreateMeasurementGraphics( );
				}
				catch ( InvalidPrinterException )
				{
				}

				if ( null == this.measurementGraphics )
				{
					this.measurementBitmap = new Bitmap( 1, 1 );
					this.measurementGraphics = Graphics.FromImage( this.measurementBitmap );
				}
			}

			return this.measurementGraphics;
		}

		#endregion GetMeasurementGraphics

		#region Private Variables

		private ColorRenderMode printColorStyle = ColorRenderMode.ActiveColorScheme;
		private Graphics measurementGraphics;
		private Bitmap measurementBitmap;

		#endregion Private Variables
	}
}
