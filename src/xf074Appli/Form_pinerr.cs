/*
 * Shows a pin error dialog whose headings and plan rows depend on whether the constructor is told
 * the fault is a short, and whose picture is a 7×7 grid of pin states built from the main form's
 * measurement data. The constructor applies the configured culture, builds the controls and picks
 * which labels are visible. The Load handler then renders the grid into errpin_pict. Each link
 * label opens a modal Form_mainte and keeps its link marked visited until that form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace xf074Appli
{
	public partial class Form_pinerr : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main form passed to the constructor. DrawJudgRes reads its instrument.meas_data bit
		/// masks, so it must not be null by the time Load fires.
		/// </summary>
		private Form_main f_main ;
		
		public Form_pinerr( Form_main form , bool short_chk )
		{
			// The culture is set before InitializeComponent so that ApplyResources loads the texts
			// and layout for the language chosen in settings.
			System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
			f_main = form ;
			
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// A short shows the short heading together with the third and fourth plan rows;
			// otherwise only the open heading is shown among these four controls.
			if(short_chk == true)
			{
				Shorterr_Lbl.Visible = Plan3_Lbl.Visible = Plan4_linkLbl.Visible = true ;
				Openerr_Lbl.Visible = false ;
			}
			else
			{
				Shorterr_Lbl.Visible = Plan3_Lbl.Visible = Plan4_linkLbl.Visible = false ;
				Openerr_Lbl.Visible = true ;
			}
			SetFont_pinerr() ;
		}
		void SetFont_pinerr()
		{
			Status_lbl.Font = OK_button.Font = CommonTools.Tools.IsFontLanguage( 10, false ) ;
			Plan1_Lbl.Font = Plan2_linkLbl.Font = Plan3_Lbl.Font = Plan4_linkLbl.Font = Sup_Lbl.Font = 
				CommonTools.Tools.IsFontLanguage( 9, false ) ;
			Shorterr_Lbl.Font = Openerr_Lbl.Font = CommonTools.Tools.IsFontLanguage( 14, true ) ;
		}
		/// <summary>
		/// Copies the pin image, stamps _in at its top-left, then walks a 7×7 grid of 60-pixel
		/// cells starting at (60,60), with x picking the row and y the column. Border cells show
		/// currcont_temp bits 0–19: top row 0–4, left column 5–9, bottom row 10–14, right column
		/// 15–19, and the four corners are skipped. The 5×5 interior shows voltcont_temp bits 0–24,
		/// filled column by column. A set bit draws _out and a clear bit draws _in. The caller owns
		/// the returned bitmap.
		/// </summary>
		public Bitmap DrawJudgRes()
		{
			int[] p = {60,60} ;
			Bitmap err_pin = new Bitmap ( Properties.Resources.pin ) ;
			Bitmap _in = new Bitmap( Properties.Resources._in ) ;
			Bitmap _out = new Bitmap( Properties.Resources._out ) ;
			
			Graphics g = Graphics.FromImage(err_pin) ;
			g.DrawImage ( _in, new Point( 0, 0) ) ;
			for ( int x = 0; x < 7; x++ ) 
			{
				p[0] = 60 ;
				for ( int y = 0; y < 7; y++) 
				{
					if( x == 0 )
					{
						if ( y == 0 || y == 6 ) 
						{
							// Corners still advance p[0] so that later cells in the row stay
							// aligned.
							p[0] += 60 ;
							continue ;
						}
						// The top row uses bit y−1. For example, with bit 2 of currcont_temp set,
						// cell y=3 draws _out at (240,60).
						if ( ( f_main.instrument.meas_data.currcont_temp & ( 1 << ( y - 1) ) ) != 0) 
						{
							g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
						}
						else
						{
							g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
						}
					}
					else if ( x == 6 )
					{
						if ( y == 0 || y == 6 ) 
						{
							p[0] += 60 ;
							continue ;
						}
						if ( ( f_main.instrument.meas_data.currcont_temp & ( 1 << ( y + 9) ) ) != 0) 
						{
							g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
						}
						else
						{
							g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
						}
					}
					else if ( y == 0 )
					{
						if ( ( f_main.instrument.meas_data.currcont_temp & ( 1 << ( x + 4) ) ) != 0) 
						{
							g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
						}
						else
						{
							g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
						}
					}
					else if ( y == 6 )
					{
						if ( ( f_main.instrument.meas_data.currcont_temp & ( 1 << ( x + 14) ) ) != 0) 
						{
							g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
						}
						else
						{
							g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
						}
					}
					else
					{
						switch ( y )
						{
							case 1 :
								if ( ( f_main.instrument.meas_data.voltcont_temp & ( 1 << ( x - 1) ) ) != 0 ) 
								{
									g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
								}
								else
								{
									g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
								}
								break ;
							case 2 :
								if ( ( f_main.instrument.meas_data.voltcont_temp & ( 1 << ( x + 4) ) ) != 0 ) 
								{
									g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
								}
								else
								{
									g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
								}
								break ;
							case 3 :
								if ( ( f_main.instrument.meas_data.voltcont_temp & ( 1 << ( x + 9) ) ) != 0 ) 
								{
									g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
								}
								else
								{
									g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
								}
								break ;
							case 4 :
								if ( ( f_main.instrument.meas_data.voltcont_temp & ( 1 << ( x + 14) ) ) != 0 ) 
								{
									g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
								}
								else
								{
									g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
								}
								break ;
							default :
								if ( ( f_main.instrument.meas_data.voltcont_temp & ( 1 << ( x + 19) ) ) != 0 ) 
								{
									g.DrawImage(_out, new Point( p[0] , p[1] ) ) ;
								}
								else
								{
									g.DrawImage(_in, new Point( p[0] , p[1] ) ) ;
								}
								break ;
						}
					}
					p[0] += 60 ;
				}
				p[1] += 60 ;
			}
			g.Dispose() ;
			_in.Dispose() ;
			_out.Dispose() ;
			return err_pin ;
		}

		void Form_pinerr_Load(object sender, EventArgs e)
		{
			errpin_pict.Image = DrawJudgRes() ;
		}	
		
		void OK_button_Click(object sender, EventArgs e)
		{
			Close() ;
		}
		
		void Plan2_linkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link is shown as visited only while the modal maintenance form is open.
			Plan2_linkLbl.LinkVisited = true ;
			Form_mainte fm = new Form_mainte( true ) ;
			fm.ShowDialog() ;
			fm.Dispose() ;
			Plan2_linkLbl.LinkVisited = false ;
		}
		
		void Plan4_linkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Plan4_linkLbl.LinkVisited = true ;
			Form_mainte fm = new Form_mainte( false ) ;
			fm.ShowDialog() ;
			fm.Dispose() ;
			Plan4_linkLbl.LinkVisited = false ;
		}
	}
}
