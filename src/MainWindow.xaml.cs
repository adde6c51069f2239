/*
 * Builds an analog clock window in code that counts down to a chosen event, along with a second
 * window for personalizing it. The constructor creates every control and storyboard and builds the
 * hidden personalization window, then clears that window's fields. It then loads saved settings
 * from a text file in local application data, writing defaults when the file is absent, and
 * finally assembles the clock from those settings. Applied settings live in the cm_act boxes and
 * pending edits in the cm_tmp boxes; Save copies one set into the other and rewrites the file,
 * while Cancel leaves the applied set alone. Animation runs as a chain: the numerals fan out,
 * their completion reapplies settings and sweeps the hands in, and that completion starts a
 * repeating 12-hour rotation whose per-frame callback refreshes the date and countdown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Threading;
using System.Diagnostics;


namespace bichronizer
{
    public partial class MainWindow : System.Windows.Window {
        
        #region Member variables
            /// <summary>
            /// Sweeps the three hands from 0 to the current time in one second. Its Completed
            /// handler begins cmtimeanimationstoryboard. Its three children are cleared and
            /// re-added with fresh target angles each time the numeral storyboard completes, so the
            /// sweep always ends at the time of that completion.
            /// </summary>
            public System.Windows.Media.Animation.Storyboard cmanimationhandstoryboardstart;
            /// <summary>
            /// Turns numerals 1 to 11 from the 12 position out to their places over one second.
            /// Beginning it is the entry point of the whole animation chain: the second hand's
            /// Loaded handler and cm_clock_restart both call Begin. Its Completed handler reapplies
            /// every applied setting to the face before the hands move.
            /// </summary>
            public System.Windows.Media.Animation.Storyboard cm_numbersAnimationStoryboard;
            /// <summary>
            /// Turns the three hands for 12 hours and repeats forever. Its seconds animation
            /// carries the per-frame handler that rewrites the date text and countdown, so while
            /// this storyboard is stopped those displays stop changing too.
            /// </summary>
            public System.Windows.Media.Animation.Storyboard cmtimeanimationstoryboard;
            /// <summary>
            /// Filled by cm_getclockhandpositions with hour (0 to 23), minute and second from one
            /// reading of the clock.
            /// </summary>
            public int cm_hrs;
            public int cm_mins;
            public int cm_secs;
            /// <summary>
            /// The personalization window. It is built once and kept hidden, opened modally by
            /// cm_bichronizersetup and hidden again by cm_bichronizersetup_end, so the same
            /// instance and its controls persist across every opening.
            /// </summary>
            public System.Windows.Window cmsetup_win;
            public System.Windows.Controls.Button cm_setupbtn;
            public System.Windows.Controls.Button cm_resetbtn;
            public System.Windows.Controls.Button cm_savebtn;
            public System.Windows.Controls.Button cm_cancelbtn;
            /// <summary>
            /// Applied stay-on-top choice. It is saved to the settings file as True or False, read
            /// back by exact text comparison, and applied to Topmost when the clock is built and
            /// again on each restart.
            /// </summary>
            public System.Windows.Controls.CheckBox cm_actstaytop;
            /// <summary>
            /// Dialog copy of the stay-on-top choice; it becomes cm_actstaytop only when Save is
            /// pressed.
            /// </summary>
            public System.Windows.Controls.CheckBox cm_tmpstaytop;
            /// <summary>
            /// Applied background-image choice. When checked, each completion of the numeral
            /// storyboard loads the picture named in cm_actbackgroundtxtbx; when unchecked, the
            /// picture is taken off the clock canvas.
            /// </summary>
            public System.Windows.Controls.CheckBox cm_actimagechk;
            public System.Windows.Controls.CheckBox cm_tmpimagechk;
            /// <summary>
            /// Event date chooser in the dialog. Save reads its SelectedDate rather than
            /// cm_tmpeventdatetxtbx to set the event date, and falls back to the applied date only
            /// when the picker is empty.
            /// </summary>
            public System.Windows.Controls.DatePicker cm_eventdatepiker;
            /// <summary>
            /// Applied window title, read when the clock is built and again on every completion of
            /// the numeral storyboard.
            /// </summary>
            public System.Windows.Controls.TextBox cm_acttitletxtbx;
            /// <summary>
            /// Applied brand text. Its Text, FontFamily, FontSize and Foreground are the source for
            /// the brand label on the face, so the box also serves as the holder of the brand style
            /// that is saved to the file.
            /// </summary>
            public System.Windows.Controls.TextBox cm_actbrandtxtbx;
            /// <summary>
            /// Applied event name. Its text, font and Foreground are copied onto the face label and
            /// onto the pulsing name shown below the countdown.
            /// </summary>
            public System.Windows.Controls.TextBox cm_acteventnametxtbx;
            public System.Windows.Controls.TextBox cm_acteventcolortxtbx;
            /// <summary>
            /// Applied event date as text. The box is placed on the clock canvas as a visible
            /// display and reparsed with DateTime.Parse on every frame. The per-frame handler also
            /// rewrites it in the long date form, which is the text the following frame parses.
            /// </summary>
            public System.Windows.Controls.TextBox cm_acteventdatetxtbx;
            /// <summary>
            /// Applied event time as text. It is parsed with TimeSpan.Parse and added to the event
            /// date, and it is also shown on the clock canvas. Reset writes midnight as 00:00:00.
            /// </summary>
            public System.Windows.Controls.TextBox cm_acteventtimetxtbx;
            public System.Windows.Controls.TextBox cm_actcolorstxtbx;
            /// <summary>
            /// Dual role: its Foreground is the hour-hand colour, and once it is placed on the
            /// clock canvas its Text shows the countdown hours. The minutes, seconds and number
            /// boxes below pair a colour with a countdown field in the same way.
            /// </summary>
            public System.Windows.Controls.TextBox cm_acthrcolortxtbx;
            public System.Windows.Controls.TextBox cm_actminscolortxtbx;
            public System.Windows.Controls.TextBox cm_actsecscolortxtbx;
            /// <summary>
            /// Its Foreground colours the numerals 1 to 12, while its Text shows the countdown
            /// days. The per-frame handler overwrites the Text but leaves the Foreground as it was
            /// set.
            /// </summary>
            public System.Windows.Controls.TextBox cm_actnumcolortxtbx;
            /// <summary>
            /// Its Foreground is the colour of the face's outline. The box is not added to any
            /// canvas.
            /// </summary>
            public System.Windows.Controls.TextBox cm_actcclrwndcolortxtbx;
            /// <summary>
            /// Its Foreground is the face fill colour, applied to the ellipse on each completion of
            /// the numeral storyboard.
            /// </summary>
            public System.Windows.Controls.TextBox cm_actcclfacecolortxtbx;
            /// <summary>
            /// Applied background image path. When the image option is on, this text is turned into
            /// a Uri.
            /// </summary>
            public System.Windows.Controls.TextBox cm_actbackgroundtxtbx;
            /// <summary>
            /// Applied background opacity as a whole-number percent. It is parsed with Double.Parse
            /// and divided by 100, so 30 gives 0.3.
            /// </summary>
            public System.Windows.Controls.TextBox cm_actbgroundopacitytxtbx;
            /// <summary>
            /// Dialog-side copy of the title. Each cm_tmp box mirrors a cm_act box:
            /// cm_bichronizersetup fills it from the applied value, the dialog edits it, and
            /// cm_savebtn_Click copies it back.
            /// </summary>
            public System.Windows.Controls.TextBox cm_tmptitletxtbx;
            public System.Windows.Controls.TextBox cm_tmpbrandtxtbx;
            public System.Windows.Controls.TextBox cm_tmpeventnametxtbx;
            public System.Windows.Controls.TextBox cm_tmpeventcolortxtbx;
            /// <summary>
            /// Dialog-side event date text. It is not added to the dialog canvas; the date picker
            /// is what the user edits.
            /// </summary>
            public System.Windows.Controls.TextBox cm_tmpeventdatetxtbx;
            /// <summary>
            /// Dialog-side event time, checked on LostFocus against the exact HH:MM:SS shape.
            /// </summary>
            public System.Windows.Controls.TextBox cm_tmpeventtimetxtbx;
            public System.Windows.Controls.TextBox cm_tmpcolorstxtbx;
            /// <summary>
            /// Its Foreground holds the pending hour-hand colour chosen through the colour dialog;
            /// Save copies it to cm_acthrcolortxtbx.
            /// </summary>
            public System.Windows.Controls.TextBox cm_tmphrcolortxtbx;
            public System.Windows.Controls.TextBox cm_tmpminscolortxtbx;
            public System.Windows.Controls.TextBox cm_tmpsecscolortxtbx;
            public System.Windows.Controls.TextBox cm_tmpnumcolortxtbx;
            public System.Windows.Controls.TextBox cm_tmpcclrwndcolortxtbx;
            public System.Windows.Controls.TextBox cm_tmpcclfacecolortxtbx;
            public System.Windows.Controls.TextBox cm_tmpbackgroundtxtbx;
            /// <summary>
            /// Pending opacity percent, checked on LostFocus to be 1 to 3 digits with a value from
            /// 0 to 100.
            /// </summary>
            public System.Windows.Controls.TextBox cm_tmpbgroundopacitytxtbx;
            /// <summary>
            /// Buttons that open the colour or font dialog. The handlers tell them apart only by
            /// their Name string, so each Name must stay equal to the literal compared in
            /// cm_colorbtn_Click or cm_changefont.
            /// </summary>
            public System.Windows.Controls.Button cm_usercolorbtn;
            public System.Windows.Controls.Button cm_eventnmcolorbtn;
            public System.Windows.Controls.Button cm_eventnmfontbtn;
            public System.Windows.Controls.Button cm_userfontbtn;
            public System.Windows.Controls.Button cm_cclfacecolorbtn;
            public System.Windows.Controls.Button cm_cclrwndcolorbtn;
            public System.Windows.Controls.Button cm_numcolorbtn;
            public System.Windows.Controls.Button cm_hrscolorbtn;
            public System.Windows.Controls.Button cm_minscolorbtn;
            public System.Windows.Controls.Button cm_secscolorbtn;
            /// <summary>
            /// Preview labels in the dialog. Their Foreground follows the pending colour of the
            /// matching part; it is set when the dialog opens and again after each colour choice.
            /// </summary>
            private System.Windows.Controls.Label cm_hrcolorlbl;
            private System.Windows.Controls.Label cm_minscolorlbl;
            private System.Windows.Controls.Label cm_secscolorlbl;
            private System.Windows.Controls.Label cm_numcolorlbl;
            private System.Windows.Controls.Label cm_cclfacecolorlbl;
            private System.Windows.Controls.Label cm_cclrwndcolorlbl;
            #endregion

        #region Constructor
        public MainWindow()
        {
            // Loads the window's XAML part first. cm_bichronizerclockrun later replaces the window
            // Content with its own canvas.
            InitializeComponent();
            cm_checkrun();
            // Creates every control and storyboard first, because each later step sets properties
            // on these fields and would hit null without them.
            cm_createglobal_valuables();
            // Builds the personalization window around the fields created above and leaves it
            // hidden.
            cm_createsetup_win();
            // Blanks the dialog boxes and stops the 12-hour storyboard, which exists at this point
            // but has not been begun.
            cm_setdefaults();
            // Loads the applied settings from the settings file. When the file does not exist,
            // cm_bichronizerreset fills in defaults, writes the file and runs
            // cm_bichronizersetup_end, which shows this window before the clock face is built.
            cm_readfile();
            // Builds the face from the applied settings, so it must follow the read: it takes the
            // title, brand, event name, date and time from the cm_act boxes at this moment.
            cm_bichronizerclockrun();
        }
        #endregion
        private void cm_checkrun() {
        }
        #region Clock Code
        public void cm_bichronizerclockrun() {

            // Gives the window its own name scope. The RegisterName calls below store the rotate
            // transforms in it, and Storyboard.Begin(this) looks up each animation's target name
            // there.
            NameScope.SetNameScope(this, new NameScope());
            
            // Initial title, refreshed from the same box on each completion of the numeral
            // storyboard.
            this.Title = cm_acttitletxtbx.Text.Trim();
            this.WindowStyle = WindowStyle.ToolWindow;

            // Closing the clock ends the application through MainWindow_Closing, even though the
            // personalization window is still alive in its hidden state.
            this.Closing += MainWindow_Closing;

            // Set this to true and the Window would always stay on top.
            if (cm_actstaytop.IsChecked == true)
                this.Topmost = true;

            
            // Create and add the setup button in.
            ToolTip cm_tooltip1 = new ToolTip();
            cm_tooltip1.Content = "Click here to personalize the information";
            // The personalize button opens the dialog through cm_setupbtn_Click. Inside a Canvas
            // the alignment properties do not move a child; the left and top of its Margin do,
            // here 5,5 from the top-left corner.
            cm_setupbtn = new Button();
            cm_setupbtn.Content = "personalize";
            cm_setupbtn.FontSize = 10;
            cm_setupbtn.VerticalAlignment = VerticalAlignment.Top;
            cm_setupbtn.HorizontalAlignment = HorizontalAlignment.Left;
            cm_setupbtn.ToolTip = cm_tooltip1;
            cm_setupbtn.Margin = new Thickness(5, 5, 0, 0);
            cm_setupbtn.Click += cm_setupbtn_Click;
            ToolTip cm_tooltip2 = new ToolTip();
            cm_tooltip2.Content = "Click here to reset the information";
            // The reset button asks for confirmation before restoring every setting. Its left
            // margin of 345 places it near the right edge of the 400-wide window.
            cm_resetbtn = new Button();
            cm_resetbtn.Content="Reset";
            
            cm_resetbtn.Foreground=Brushes.Red;
            
            cm_resetbtn.VerticalAlignment = VerticalAlignment.Top;
            cm_resetbtn.HorizontalAlignment = HorizontalAlignment.Right;
            cm_resetbtn.ToolTip = cm_tooltip2;
            cm_resetbtn.Margin = new Thickness(345, 5, 0, 0);
            cm_resetbtn.Click += cm_resetbtn_Click;

            //The visible part of the clock - circle
            Ellipse cmellipse = new Ellipse();
            // Face: a 220-unit circle placed at 140,40, so its centre is at 250,150. Every
            // rotation centre below is set to land near that point. Fill and outline are replaced
            // by the applied colours on each completion of the numeral storyboard.
            cmellipse.Width = 220;
            cmellipse.Height = 220;
            cmellipse.Margin = new Thickness(140, 40, 0, 0);
            cmellipse.Stroke = Brushes.Green;
            cmellipse.StrokeThickness = 1;
            cmellipse.Fill = Brushes.Green;
            // An opacity of 0.9 lets a background picture placed behind the face show faintly
            // through it.
            cmellipse.Opacity = 0.9;
            // Centre dot: 10 units wide at 245,145, which also puts its centre at 250,150, the
            // hands' pivot.
            Ellipse cm_centerhand = new Ellipse();
            cm_centerhand.Width = 10;
            cm_centerhand.Height = 10;
            cm_centerhand.Margin = new Thickness(245, 145, 0, 0);
            cm_centerhand.Stroke = Brushes.Black;
            cm_centerhand.StrokeThickness = 1;
            cm_centerhand.Fill = Brushes.Black;
            //Printed Text
            TextBlock cmtextblock = new TextBlock();
            cmtextblock.Text = cm_actbrandtxtbx.Text.Trim();
            // Shared start position for all twelve numerals, the 12 o'clock spot. Each 24x24 label
            // sits at 237,50, so its horizontal centre is x 249. Every numeral except 12 is then
            // rotated around the face centre into place.
            Thickness cmthicknesspoint = new Thickness(237, 50, 0, 0);
            // The 12 gets no transform and stays at the start position; it is the only numeral
            // without a rotation.
            Label cm_12 = new Label();
            cm_12.Content = "12";
            cm_12.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_12.VerticalContentAlignment = VerticalAlignment.Center;
            cm_12.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_12.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_12.Margin = cmthicknesspoint;
            cm_12.BorderThickness=new Thickness(0);
            cm_12.Width=24;cm_12.Height=24;
            Label cm_10 = new Label();
            cm_10.Content = "10";
            cm_10.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_10.VerticalContentAlignment = VerticalAlignment.Center;
            cm_10.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_10.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_10.Margin = cmthicknesspoint;
            // Each numeral and tick copies the 24x24 size of the 12. The rotation centres below
            // are measured from the lower-right corner of that box, so changing the size without
            // changing the centres moves the numerals off the circle.
            cm_10.Width = cm_12.Width;
            cm_10.Height = cm_12.Height;

            Label cm_11 = new Label();
            cm_11.Content = "11";
            cm_11.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_11.VerticalContentAlignment = VerticalAlignment.Center;
            cm_11.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_11.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_11.Margin = cmthicknesspoint;
            cm_11.BorderThickness = new Thickness(0);
            cm_11.Width = cm_12.Width;
            cm_11.Height = cm_12.Height;
            Label cm_6 = new Label();
            cm_6.Content = "6";
            cm_6.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_6.VerticalContentAlignment = VerticalAlignment.Center;
            cm_6.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_6.Margin = cmthicknesspoint;
            cm_6.Height = cm_12.Height;
            cm_6.Width = cm_12.Width;
            Label cm_1 = new Label();
            cm_1.Content = "1";
            cm_1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_1.VerticalContentAlignment = VerticalAlignment.Center;
            cm_1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_1.Margin = cmthicknesspoint;
            cm_1.Height = cm_12.Height;
            cm_1.Width = cm_12.Width;

            Label cm_2 = new Label();
            cm_2.Content = "2";
            cm_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_2.Margin = cmthicknesspoint;
            cm_2.Height = cm_12.Height;
            cm_2.Width = cm_12.Width;
            Label cm_3 = new Label();
            cm_3.Content = "3";
            cm_3.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_3.VerticalContentAlignment = VerticalAlignment.Center;
            cm_3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_3.Margin = cmthicknesspoint;
            cm_3.Height = cm_12.Height;
            cm_3.Width = cm_12.Width;
            Label cm_9 = new Label();
            cm_9.Content = "9";
            cm_9.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_9.VerticalContentAlignment = VerticalAlignment.Center;
            cm_9.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_9.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_9.Margin = cmthicknesspoint;
            cm_9.Height = cm_12.Height;
            cm_9.Width = cm_12.Width;
            Label cm_4 = new Label();
            cm_4.Content = "4";
            cm_4.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_4.VerticalContentAlignment = VerticalAlignment.Center;
            cm_4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_4.Margin = cmthicknesspoint;
            cm_4.Width = cm_12.Width;
            cm_4.Height = cm_12.Height;
            Label cm_5 = new Label();
            cm_5.Content = "5";
            cm_5.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_5.VerticalContentAlignment = VerticalAlignment.Center;
            cm_5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_5.Margin = cmthicknesspoint;
            cm_5.Width = cm_12.Width;
            cm_5.Height = cm_12.Height;
            Label cm_7 = new Label();
            cm_7.Content = "7";
            cm_7.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_7.VerticalContentAlignment = VerticalAlignment.Center;
            cm_7.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_7.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_7.Margin = cmthicknesspoint;
            cm_7.Height = cm_12.Height;
            cm_7.Width = cm_12.Width;
            Label cm_8 = new Label();
            cm_8.Content = "8";
            cm_8.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_8.VerticalContentAlignment = VerticalAlignment.Center;
            cm_8.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_8.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_8.Margin = cmthicknesspoint;
            cm_8.Height = cm_12.Height;
            cm_8.Width = cm_12.Width;



            
            // Event name on the face, below the centre. Its font, colour, text and centring margin
            // are recomputed on each completion of the numeral storyboard, and a MaxWidth of 140
            // keeps it within the face.
            Label cm_clockeventname = new Label();
            cm_clockeventname.Content=cm_acteventnametxtbx.Text.Trim();
            cm_clockeventname.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            cm_clockeventname.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            // Thickness is a value type, so reassigning this variable gives the new label its own
            // position and leaves the margins already handed to earlier labels unchanged.
            cmthicknesspoint = new Thickness(180, 180, 0, 0);
            cm_clockeventname.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_clockeventname.Margin = cmthicknesspoint;
            cm_clockeventname.FontSize = 10.0;
            cm_clockeventname.FontWeight = FontWeights.Bold;
            cm_clockeventname.MaxWidth = 140;
            cm_clockeventname.MaxHeight = 35;
            
            
            // Brand label above the centre at y 99. It starts red at size 20; on each completion
            // of the numeral storyboard its colour, family and size are replaced by those of the
            // brand box.
            Label cm_clockbrandname = new Label();
            cm_clockbrandname.Content=cm_actbrandtxtbx.Text.Trim();
            cm_clockbrandname.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            cm_clockbrandname.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_clockbrandname.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            cmthicknesspoint = new Thickness(180, 99, 0, 0);
            cm_clockbrandname.Margin = cmthicknesspoint;
            cm_clockbrandname.Foreground = Brushes.Red;
            cm_clockbrandname.FontWeight = FontWeights.Medium;
            cm_clockbrandname.FontSize = 20;
            cm_clockbrandname.Content = cm_actbrandtxtbx.Text.Trim();
            
            cm_clockbrandname.MaxWidth = 140;
            cm_clockbrandname.MaxHeight = 35;



            // Tick marks start 20 units higher than the numerals, at 237,30, so their rotation
            // centre below sits 20 units lower inside the label to reach the same pivot.
            cmthicknesspoint = new Thickness(237, 30, 0, 0);

            // Twelve o'clock tick; like the 12 numeral it has no transform and stays at the top.
            Label cm_hr12 = new Label();
            cm_hr12.Content = "|";
            cm_hr12.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr12.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr12.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr12.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr12.Margin = cmthicknesspoint;
            cm_hr12.Width = cm_12.Width;
            cm_hr12.Height = cm_12.Height;

            Label cm_hr10 = new Label();
            cm_hr10.Content = "|";
            cm_hr10.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr10.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr10.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr10.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr10.Margin = cmthicknesspoint;
            cm_hr10.Height = cm_12.Height;
            cm_hr10.Width = cm_12.Width;


            Label cm_hr11 = new Label();
            cm_hr11.Content = "|";
            cm_hr11.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr11.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr11.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr11.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr11.Margin = cmthicknesspoint;
            cm_hr11.Width = cm_12.Width;
            cm_hr11.Height = cm_12.Height;

            Label cm_hr6 = new Label();
            cm_hr6.Content = "|";
            cm_hr6.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr6.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr6.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr6.Margin = cmthicknesspoint;
            cm_hr6.Height = cm_12.Height;
            cm_hr6.Width = cm_12.Width;
            cm_hr6.Margin = cmthicknesspoint;

            Label cm_hr1 = new Label();
            cm_hr1.Content = "|";
            cm_hr1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr1.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr1.Margin = cmthicknesspoint;
            cm_hr1.Height = cm_12.Height;
            cm_hr1.Width = cm_12.Width;

            Label cm_hr2 = new Label();
            cm_hr2.Content = "|";
            cm_hr2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr2.Margin = cmthicknesspoint;
            cm_hr2.Height = cm_12.Height;
            cm_hr2.Width = cm_12.Width;

            Label cm_hr3 = new Label();
            cm_hr3.Content = "|";
            cm_hr3.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr3.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr3.Margin = cmthicknesspoint;
            cm_hr3.Height = cm_12.Height;
            cm_hr3.Width = cm_12.Width;

            Label cm_hr9 = new Label();
            cm_hr9.Content = "|";
            cm_hr9.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr9.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr9.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr9.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr9.Margin = cmthicknesspoint;
            cm_hr9.Height = cm_12.Height;
            cm_hr9.Width = cm_12.Width;

            Label cm_hr4 = new Label();
            cm_hr4.Content = "|";
            cm_hr4.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr4.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr4.Margin = cmthicknesspoint;
            cm_hr4.Height = cm_12.Height;
            cm_hr4.Width = cm_12.Width;

            Label cm_hr5 = new Label();
            cm_hr5.Content = "|";
            cm_hr5.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr5.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr5.Margin = cmthicknesspoint;
            cm_hr5.Height = cm_12.Height;
            cm_hr5.Width = cm_12.Width;

            Label cm_hr7 = new Label();
            cm_hr7.Content = "|";
            cm_hr7.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            cm_hr7.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr7.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr7.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr7.Margin = cmthicknesspoint;
            cm_hr7.BorderThickness = new Thickness(0);
            cm_hr7.Height = cm_12.Height;
            cm_hr7.Width = cm_12.Width;

            Label cm_hr8 = new Label();
            cm_hr8.Content = "|";
            cm_hr8.HorizontalContentAlignment =System.Windows.HorizontalAlignment.Center;
            cm_hr8.VerticalContentAlignment = VerticalAlignment.Center;
            cm_hr8.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            cm_hr8.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cm_hr8.Margin = cmthicknesspoint;
            cm_hr8.Height = cm_12.Height;
            cm_hr8.Width = cm_12.Width;


           //Get Current Time
            cm_getclockhandpositions();

            //the Hour hand
            Line cm_hrshand = new Line();
            // Hour hand: a vertical line at x 249 from y 170 up to y 90. It is drawn pointing at
            // 12 and turned by cm_hrsrotate. It is the shortest and thickest hand; the minute and
            // second hands reach y 80 and y 65.
            cm_hrshand.Fill = Brushes.Yellow;
            cm_hrshand.Stroke = Brushes.Yellow;
            cm_hrshand.StrokeThickness = 5;
            cm_hrshand.X1 = 249;
            cm_hrshand.Y1 = 170;
            cm_hrshand.X2 = 249;
            cm_hrshand.Y2 = 90;

            //Get Current seconds angle      
            double cm_secsangle = 6;
            // Each second is 6 degrees, so at 10:15:30 this gives 180.
            cm_secsangle = cm_secsangle * DateTime.Now.Second;

            //Get Current minutes angle
            double cm_minsangle = 6;
            // Minutes move 6 degrees each plus a share of the seconds: 6 times the seconds angle
            // over 360 comes to a tenth of a degree per second. At 10:15:30 this gives 90 +
            // 6*180/360 = 93.
            cm_minsangle = cm_minsangle * DateTime.Now.Minute;
            cm_minsangle += ((6 * cm_secsangle) / 360);
            //Get Current hours angles
            double cm_hrsangle = 30;
            // Hours move 30 degrees each plus 30 times the minutes angle over 360, which is half a
            // degree per minute. At 10:15:30 this gives 300 + 30*93/360 = 307.75. Hour runs from 0
            // to 23, so afternoon values exceed 360, which a rotation draws the same as the value
            // minus 360.
            cm_hrsangle = cm_hrsangle * DateTime.Now.Hour;
            cm_hrsangle += ((30 * cm_minsangle) / 360);

            
            //the Minutes hand
            Line cm_minshand = new Line();
            // Minute hand: 3 units wide, reaching up to y 80, turned by cm_minsrotate.
            cm_minshand.Fill = Brushes.Black;
            cm_minshand.Stroke = Brushes.Black;
            cm_minshand.StrokeThickness = 3;
            cm_minshand.X1 = 249;
            cm_minshand.Y1 = 170;
            cm_minshand.X2 = 249;
            cm_minshand.Y2 = 80;

            //the Seconds hand
            Line cm_secshand = new Line();
            // Second hand: 1 unit wide and the longest, reaching y 65. Its 12-hour animation also
            // carries the per-frame countdown handler.
            cm_secshand.Fill = Brushes.Red;
            cm_secshand.Stroke = Brushes.Red;
            cm_secshand.StrokeThickness = 1;
            cm_secshand.X1 = 249;
            cm_secshand.Y1 = 170;
            cm_secshand.X2 = 249;
            cm_secshand.Y2 = 65;
            TextBlock cmtxtblckdate = new TextBlock();
            // Date and time text in the top-left corner; the per-frame handler of the seconds
            // animation rewrites it.
            cmtxtblckdate.Text="Today\n"+DateTime.Now.ToLongDateString()+"\n"+DateTime.Now.ToLongTimeString();
            cmtxtblckdate.Margin = new Thickness(5, 30, 0, 0);
            cmtxtblckdate.FontSize = 12;
            cmtxtblckdate.FontWeight = FontWeights.Bold;
            //System date check
            if (DateTime.Now.Year < 2000) {
                MessageBox.Show("System Date Complications", "Bichronizer: System Date Not Acceptable", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                this.Close();
            }
            // Countdown header. Its text is set on each frame, and its size rises to 14 on the
            // first completion of the numeral storyboard.
            TextBlock cmtxtblckcountdown = new TextBlock();
            cmtxtblckcountdown.FontSize = 12;
            cmtxtblckcountdown.FontWeight = FontWeights.Bold;
            cmtxtblckcountdown.Margin = new Thickness(5, 297, 0, 0);
            // Shows "to" or "after" beside the countdown at x 80, y 335, turning red once the
            // event has passed.
            TextBlock cm2naftertxtblck = new TextBlock();
            cm2naftertxtblck.FontSize = 12;
            cm2naftertxtblck.FontWeight = FontWeights.Bold;
            cm2naftertxtblck.Margin = new Thickness(80, 335, 0, 0);
            // The applied colour boxes also serve as the countdown display. They are placed on the
            // clock canvas in a row at y 315: days at x 5, hours at 70, minutes at 115 and seconds
            // at 175. The event date and time boxes go on a row at y 390. A control can have only
            // one parent, and these boxes belong to the clock canvas.
            cm_actnumcolortxtbx.Margin = new Thickness(5, 315, 0, 0);
            cm_acthrcolortxtbx.Margin = new Thickness(70, 315, 0, 0);
            cm_actminscolortxtbx.Margin = new Thickness(115, 315, 0, 0);
            cm_actsecscolortxtbx.Margin = new Thickness(175, 315, 0, 0);
            cm_acteventdatetxtbx.Margin = new Thickness(5, 390, 0, 0);
            cm_acteventtimetxtbx.Margin = new Thickness(175, 390, 0, 0);
            // Countdown numbers are bold at size 12, and the date and time are bold at size 10.
            // The bold weights are set again on each frame.
            cm_actnumcolortxtbx.FontSize = 12;
            cm_acthrcolortxtbx.FontSize = 12;
            cm_actminscolortxtbx.FontSize = 12;
            cm_actsecscolortxtbx.FontSize = 12;
            cm_acteventdatetxtbx.FontSize = 10;
            cm_acteventtimetxtbx.FontSize = 10;
           
            cm_actnumcolortxtbx.FontWeight = FontWeights.Bold;
            cm_acthrcolortxtbx.FontWeight = FontWeights.Bold;
            cm_actminscolortxtbx.FontWeight = FontWeights.Bold;
            cm_actsecscolortxtbx.FontWeight = FontWeights.Bold;
            cm_acteventdatetxtbx.FontWeight = FontWeights.Bold;
            cm_acteventtimetxtbx.FontWeight = FontWeights.Bold;
            // Event name below the countdown, shown 5 units larger than the name's font size. Its
            // opacity pulses with the seconds.
            TextBlock cmeventnametxtblck = new TextBlock();
            cmeventnametxtblck.FontSize = 12;
            cmeventnametxtblck.FontWeight = FontWeights.Bold;
            cmeventnametxtblck.MaxHeight = 35;cmeventnametxtblck.MaxWidth = 360;
            cmeventnametxtblck.Margin = new Thickness(5, 350, 0, 0);
            // Hand rotations, animated by name. An angle of 0 points at 12. With
            // RenderTransformOrigin at 1,1, the centre offsets are measured from the lower-right
            // corner of each hand's render area, around its lower end at y 170. A CenterY of -20
            // therefore puts the pivot near the face centre at y 150, and the small CenterX values
            // differ per stroke width.
            RotateTransform cm_secsrotate = new RotateTransform(0, 0, 0);
            RotateTransform cm_minsrotate = new RotateTransform(0, 0, 0);
            RotateTransform cm_hrsrotate = new RotateTransform(0, 0, 0);
            cm_secsrotate.CenterX = 0;
            cm_secsrotate.CenterY = -20;
            cm_minsrotate.CenterX = -1.5;
            cm_minsrotate.CenterY = -20;
            cm_hrsrotate.CenterX = -2.5;
            cm_hrsrotate.CenterY = -20;
            // Orbit rotations for numerals 1 to 11 in 30-degree steps. The numeral storyboard
            // animates each angle from 0 to the same value given here and then holds it.
            RotateTransform cm_hr1rotate = new RotateTransform(30, 0, 0);//first hr
            RotateTransform cm_hr2rotate = new RotateTransform(60, 0, 0);
            RotateTransform cm_hr3rotate=new RotateTransform(90, 0, 0);
            RotateTransform cm_hr4rotate = new RotateTransform(120, 0, 0);
            RotateTransform cm_hr5rotate = new RotateTransform(150, 0, 0);
            RotateTransform cm_hr6rotate = new RotateTransform(180, 0, 0);
            RotateTransform cm_hr7rotate =new RotateTransform(210, 0, 0);
            RotateTransform cm_hr8rotate = new RotateTransform(240, 0, 0);
            RotateTransform cm_hr9rotate = new RotateTransform(270, 0, 0);
            RotateTransform cm_hr10rotate = new RotateTransform(300, 0, 0);
            RotateTransform cm_hr11rotate = new RotateTransform(330, 0, 0);

            //flip
            RotateTransform cm_hr1turnuprotate = new RotateTransform(30, 0, 0);//first hr
            RotateTransform cm_hr2turnuprotate = new RotateTransform(60, 0, 0);
            RotateTransform cm_hr3turnuprotate = new RotateTransform(90, 0, 0);
            RotateTransform cm_hr4turnuprotate = new RotateTransform(120, 0, 0);
            RotateTransform cm_hr5turnuprotate = new RotateTransform(150, 0, 0);
            RotateTransform cm_hr6turnuprotate = new RotateTransform(180, 0, 0);
            RotateTransform cm_hr7turnuprotate = new RotateTransform(210, 0, 0);
            RotateTransform cm_hr8turnuprotate = new RotateTransform(240, 0, 0);
            RotateTransform cm_hr9turnuprotate = new RotateTransform(270, 0, 0);
            RotateTransform cm_hr10turnuprotate = new RotateTransform(300, 0, 0);
            RotateTransform cm_hr11turnuprotate = new RotateTransform(330, 0, 0);
            
            //foreverturnedup
            RotateTransform cm_hr3turnuprotateforever = new RotateTransform(270, 0, 0);
            RotateTransform cm_hr4turnuprotateforever = new RotateTransform(180, 0, 0);
            RotateTransform cm_hr5turnuprotateforever = new RotateTransform(180, 0, 0);
            RotateTransform cm_hr6turnuprotateforever = new RotateTransform(180, 0, 0);
            RotateTransform cm_hr7turnuprotateforever = new RotateTransform(180, 0, 0);
            RotateTransform cm_hr8turnuprotateforever = new RotateTransform(180, 0, 0);
            RotateTransform cm_hr9turnuprotateforever = new RotateTransform(90, 0, 0);
            // One group per numeral or tick. A TransformGroup applies its children in the order
            // they are added, which is why the self-rotation is added before the orbit rotation.
            TransformGroup mytransformgroupforward1 = new TransformGroup();
            TransformGroup mytransformgroupforward2 = new TransformGroup();
            TransformGroup mytransformgroupforwardforever3 = new TransformGroup();
            TransformGroup mytransformgroupforwardforever4 = new TransformGroup();
            TransformGroup mytransformgroupforwardforever5 = new TransformGroup();
            TransformGroup mytransformgroupforwardforever6 = new TransformGroup();
            TransformGroup mytransformgroupforwardforever7 = new TransformGroup();
            TransformGroup mytransformgroupforwardforever8 = new TransformGroup();
            TransformGroup mytransformgroupforwardforever9 = new TransformGroup();
            TransformGroup mytransformgroupforward10 = new TransformGroup();
            TransformGroup mytransformgroupforward11 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout1 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout2 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout3 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout4 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout5 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout6 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout7 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout8 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout9 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout10 = new TransformGroup();
            TransformGroup mytransformgroupforwardturnabout11 = new TransformGroup();
            // Orbit centre for the numerals. With RenderTransformOrigin at 1,1 the centre is
            // offset from the label's lower-right corner at 24,24, so -12,75 gives the local point
            // 12,99. For a label at 237,50 that point is 249,149, the face centre.
            cm_hr1rotate.CenterX = -12;
            cm_hr1rotate.CenterY = 75;
            cm_hr2rotate.CenterX = -12;
            cm_hr2rotate.CenterY = 75;
            cm_hr3rotate.CenterX = -12;
            cm_hr3rotate.CenterY = 75;
            cm_hr4rotate.CenterX = -12;
            cm_hr4rotate.CenterY = 75;
            cm_hr5rotate.CenterX = -12;
            cm_hr5rotate.CenterY = 75;
            cm_hr6rotate.CenterX = -12;
            cm_hr6rotate.CenterY = 75;
            cm_hr7rotate.CenterX = -12;
            cm_hr7rotate.CenterY = 75;
            cm_hr8rotate.CenterX = -12;
            cm_hr8rotate.CenterY = 75;
            cm_hr9rotate.CenterX = -12;
            cm_hr9rotate.CenterY = 75;
            cm_hr10rotate.CenterX = -12;
            cm_hr10rotate.CenterY = 75;
            cm_hr11rotate.CenterX = -12;
            cm_hr11rotate.CenterY = 75;
            // Self-rotation centre: -12,-12 from the lower-right corner gives the local point
            // 12,12, the middle of the 24x24 label, so the text turns in place without moving.
            cm_hr3turnuprotateforever.CenterX = -12;
            cm_hr3turnuprotateforever.CenterY = -12;
            cm_hr4turnuprotateforever.CenterX = -12;
            cm_hr4turnuprotateforever.CenterY = -12;
            cm_hr5turnuprotateforever.CenterX = -12;
            cm_hr5turnuprotateforever.CenterY = -12;
            cm_hr6turnuprotateforever.CenterX = -12;
            cm_hr6turnuprotateforever.CenterY = -12;
            cm_hr7turnuprotateforever.CenterX = -12;
            cm_hr7turnuprotateforever.CenterY = -12;
            cm_hr8turnuprotateforever.CenterX = -12;
            cm_hr8turnuprotateforever.CenterY = -12;
            cm_hr9turnuprotateforever.CenterX = -12;
            cm_hr9turnuprotateforever.CenterY = -12;
            // Each hand's RenderTransform is the rotation that the storyboards animate by its
            // registered name.
            cm_secshand.RenderTransformOrigin = new Point(1, 1);
            cm_secshand.RenderTransform = cm_secsrotate;
            cm_minshand.RenderTransformOrigin = new Point(1, 1);
            cm_minshand.RenderTransform = cm_minsrotate;
            cm_hrshand.RenderTransformOrigin = new Point(1, 1);
            cm_hrshand.RenderTransform = cm_hrsrotate;
            // Numerals 1, 2, 10 and 11 get only the orbit, so their text tilts by their own angle:
            // 30, 60, 300 and 330 degrees.
            mytransformgroupforward1.Children.Add(cm_hr1rotate);
            mytransformgroupforward2.Children.Add(cm_hr2rotate);
            // For numerals 3 to 9 the self-rotation goes in first and the orbit second.
            mytransformgroupforwardforever3.Children.Add(cm_hr3turnuprotateforever);
            mytransformgroupforwardforever3.Children.Add(cm_hr3rotate);
            mytransformgroupforwardforever4.Children.Add(cm_hr4turnuprotateforever);
            mytransformgroupforwardforever4.Children.Add(cm_hr4rotate);
            mytransformgroupforwardforever5.Children.Add(cm_hr5turnuprotateforever);
            mytransformgroupforwardforever5.Children.Add(cm_hr5rotate);
            mytransformgroupforwardforever6.Children.Add(cm_hr6turnuprotateforever);
            mytransformgroupforwardforever6.Children.Add(cm_hr6rotate);
            mytransformgroupforwardforever7.Children.Add(cm_hr7turnuprotateforever);
            mytransformgroupforwardforever7.Children.Add(cm_hr7rotate);
            mytransformgroupforwardforever8.Children.Add(cm_hr8turnuprotateforever);
            mytransformgroupforwardforever8.Children.Add(cm_hr8rotate);
            mytransformgroupforwardforever9.Children.Add(cm_hr9turnuprotateforever);
            mytransformgroupforwardforever9.Children.Add(cm_hr9rotate);
            mytransformgroupforward10.Children.Add(cm_hr10rotate);
            mytransformgroupforward11.Children.Add(cm_hr11rotate);
            cm_1.RenderTransformOrigin = new Point(1, 1);
            cm_1.RenderTransform = mytransformgroupforward1;
            cm_2.RenderTransformOrigin = new Point(1, 1);
            cm_2.RenderTransform = mytransformgroupforward2;
            cm_3.RenderTransformOrigin = new Point(1, 1);
            cm_3.RenderTransform = mytransformgroupforwardforever3;
            cm_4.RenderTransformOrigin = new Point(1, 1);
            cm_4.RenderTransform = mytransformgroupforwardforever4;
            cm_5.RenderTransformOrigin = new Point(1, 1);
            cm_5.RenderTransform = mytransformgroupforwardforever5;
            cm_6.RenderTransformOrigin = new Point(1, 1);
            cm_6.RenderTransform = mytransformgroupforwardforever6;
            cm_7.RenderTransformOrigin = new Point(1, 1);
            cm_7.RenderTransform = mytransformgroupforwardforever7;
            cm_8.RenderTransformOrigin = new Point(1, 1);
            cm_8.RenderTransform = mytransformgroupforwardforever8;
            cm_9.RenderTransformOrigin = new Point(1, 1);
            cm_9.RenderTransform = mytransformgroupforwardforever9;
            cm_10.RenderTransformOrigin = new Point(1, 1);
            cm_10.RenderTransform = mytransformgroupforward10;
            cm_11.RenderTransformOrigin = new Point(1, 1);
            cm_11.RenderTransform = mytransformgroupforward11;
            // Tick centre: -12,95 from the corner gives the local point 12,119. With the tick at
            // 237,30 that point is 249,149, the same pivot as the numerals.
            cm_hr1turnuprotate.CenterX = -12;
            cm_hr1turnuprotate.CenterY = 95;
            cm_hr2turnuprotate.CenterX = -12;
            cm_hr2turnuprotate.CenterY = 95;
            cm_hr3turnuprotate.CenterX = -12;
            cm_hr3turnuprotate.CenterY = 95;
            cm_hr4turnuprotate.CenterX = -12;
            cm_hr4turnuprotate.CenterY = 95;
            cm_hr5turnuprotate.CenterX = -12;
            cm_hr5turnuprotate.CenterY = 95;
            cm_hr6turnuprotate.CenterX = -12;
            cm_hr6turnuprotate.CenterY = 95;
            cm_hr7turnuprotate.CenterX = -12;
            cm_hr7turnuprotate.CenterY = 95;
            cm_hr8turnuprotate.CenterX = -12;
            cm_hr8turnuprotate.CenterY = 95;
            cm_hr9turnuprotate.CenterX = -12;
            cm_hr9turnuprotate.CenterY = 95;
            cm_hr10turnuprotate.CenterX = -12;
            cm_hr10turnuprotate.CenterY = 95;
            cm_hr11turnuprotate.CenterX = -12;
            cm_hr11turnuprotate.CenterY = 95;
            mytransformgroupforwardturnabout1.Children.Add(cm_hr1turnuprotate);
            mytransformgroupforwardturnabout2.Children.Add(cm_hr2turnuprotate);
            mytransformgroupforwardturnabout3.Children.Add(cm_hr3turnuprotate);
            mytransformgroupforwardturnabout4.Children.Add(cm_hr4turnuprotate);
            mytransformgroupforwardturnabout5.Children.Add(cm_hr5turnuprotate);
            mytransformgroupforwardturnabout6.Children.Add(cm_hr6turnuprotate);
            mytransformgroupforwardturnabout7.Children.Add(cm_hr7turnuprotate);
            mytransformgroupforwardturnabout8.Children.Add(cm_hr8turnuprotate);
            mytransformgroupforwardturnabout9.Children.Add(cm_hr9turnuprotate);
            mytransformgroupforwardturnabout10.Children.Add(cm_hr10turnuprotate);
            mytransformgroupforwardturnabout11.Children.Add(cm_hr11turnuprotate);
            // Each tick gets its fixed rotation, so every | mark lies along its own radius.
            cm_hr1.RenderTransformOrigin = new Point(1, 1);
            cm_hr1.RenderTransform = mytransformgroupforwardturnabout1;
            cm_hr2.RenderTransformOrigin = new Point(1, 1);
            cm_hr2.RenderTransform = mytransformgroupforwardturnabout2;
            cm_hr3.RenderTransformOrigin = new Point(1, 1);
            cm_hr3.RenderTransform = mytransformgroupforwardturnabout3;
            cm_hr4.RenderTransformOrigin = new Point(1, 1);
            cm_hr4.RenderTransform = mytransformgroupforwardturnabout4;
            cm_hr5.RenderTransformOrigin = new Point(1, 1);
            cm_hr5.RenderTransform = mytransformgroupforwardturnabout5;
            cm_hr6.RenderTransformOrigin = new Point(1, 1);
            cm_hr6.RenderTransform = mytransformgroupforwardturnabout6;
            cm_hr7.RenderTransformOrigin = new Point(1, 1);
            cm_hr7.RenderTransform = mytransformgroupforwardturnabout7;
            cm_hr8.RenderTransformOrigin = new Point(1, 1);
            cm_hr8.RenderTransform = mytransformgroupforwardturnabout8;
            cm_hr9.RenderTransformOrigin = new Point(1, 1);
            cm_hr9.RenderTransform = mytransformgroupforwardturnabout9;
            cm_hr10.RenderTransformOrigin = new Point(1, 1);
            cm_hr10.RenderTransform = mytransformgroupforwardturnabout10;
            cm_hr11.RenderTransformOrigin = new Point(1, 1);
            cm_hr11.RenderTransform = mytransformgroupforwardturnabout11;
            //Register Names
            this.RegisterName("cm_secsrotate", cm_secsrotate);
            this.RegisterName("cm_minsrotate", cm_minsrotate);
            this.RegisterName("cm_hrsrotate", cm_hrsrotate);
            this.RegisterName("cm_hr1rotate", cm_hr1rotate);
            this.RegisterName("cm_hr2rotate", cm_hr2rotate);
            this.RegisterName("cm_hr3rotate", cm_hr3rotate);
            this.RegisterName("cm_hr4rotate", cm_hr4rotate);
            this.RegisterName("cm_hr5rotate", cm_hr5rotate);
            this.RegisterName("cm_hr6rotate", cm_hr6rotate);
            this.RegisterName("cm_hr7rotate", cm_hr7rotate);
            this.RegisterName("cm_hr8rotate", cm_hr8rotate);
            this.RegisterName("cm_hr9rotate", cm_hr9rotate);
            this.RegisterName("cm_hr10rotate", cm_hr10rotate);
            this.RegisterName("cm_hr11rotate", cm_hr11rotate);
            this.RegisterName("cmtxtblckdate",cmtxtblckdate);
            // These names point at the self-rotations of numerals 3 to 9, not at the tick
            // rotations held in the variables whose names contain turnup.
            this.RegisterName("cm_hr3turnuprotate", cm_hr3turnuprotateforever);
            this.RegisterName("cm_hr4turnuprotate", cm_hr4turnuprotateforever);
            this.RegisterName("cm_hr5turnuprotate", cm_hr5turnuprotateforever);
            this.RegisterName("cm_hr6turnuprotate", cm_hr6turnuprotateforever);
            this.RegisterName("cm_hr7turnuprotate", cm_hr7turnuprotateforever);
            this.RegisterName("cm_hr8turnuprotate", cm_hr8turnuprotateforever);
            this.RegisterName("cm_hr9turnuprotate", cm_hr9turnuprotateforever);

            ToolTip tooltipwww = new ToolTip();
            tooltipwww.Content = "Click here to visit sponsor";
            // Clickable label near the bottom right. A left click passes the address string to
            // Process.Start.
            Label www = new Label();
            www.Margin = new Thickness(235, 375, 0, 0);
            www.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            www.FontStretch = FontStretches.Expanded;
            www.FontSize = 12;
            www.ToolTip = tooltipwww;
            www.FontWeight = FontWeights.Bold;
            www.Foreground = Brushes.Blue;
            www.Content = "        www.sponsor.example\n2012 All Rights Reserved";
            www.MouseLeftButtonDown += new MouseButtonEventHandler(
                     delegate(object sender, MouseButtonEventArgs e)
                     {
                         Process.Start("http://www.sponsor.example");
                     }
                 );
            // The window has a fixed 400x450 size, locked by equal minimum and maximum values. It
            // sits 30 from the top and 20 to the left of the right edge of the primary screen's
            // working area. On a working area 1920 wide, Left is 1920 - 400 - 20 = 1500.
            this.Width = 400;this.Height = 450;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            this.MaxHeight = this.MinHeight = 450;
            this.MinWidth = this.MaxWidth = 400;
            this.Top = 30;
            this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 20;
            // Background picture slot. It is added first so that it draws behind everything else.
            // On each completion of the numeral storyboard it is removed or reinserted at index 0
            // according to cm_actimagechk.
            Image myImage = new Image();
            myImage.Width = 400;
            myImage.Stretch = Stretch.Uniform;
            Canvas mainPanel = new Canvas();
            mainPanel.Width = this.Width;
            mainPanel.Height = this.Height;
            mainPanel.Children.Add(myImage);
            // Children draw in list order, so later ones paint over earlier ones: the face comes
            // first, then the centre dot and labels, then the hands over them.
            mainPanel.Children.Add(cmellipse);
            mainPanel.Children.Add(cm_centerhand);
            mainPanel.Children.Add(cm_clockbrandname);
            mainPanel.Children.Add(cm_clockeventname);
            mainPanel.Children.Add(cm_hrshand);
            mainPanel.Children.Add(cm_minshand);
            mainPanel.Children.Add(cm_secshand);
            mainPanel.Children.Add(cm_1);
            mainPanel.Children.Add(cm_2);
            mainPanel.Children.Add(cm_3);
            mainPanel.Children.Add(cm_4);
            mainPanel.Children.Add(cm_5);
            mainPanel.Children.Add(cm_6);
            mainPanel.Children.Add(cm_7);
            mainPanel.Children.Add(cm_8);
            mainPanel.Children.Add(cm_9);
            mainPanel.Children.Add(cm_10);
            mainPanel.Children.Add(cm_11);
            mainPanel.Children.Add(cm_12);
            mainPanel.Children.Add(cm_hr1);
            mainPanel.Children.Add(cm_hr2);
            mainPanel.Children.Add(cm_hr3);
            mainPanel.Children.Add(cm_hr4);
            mainPanel.Children.Add(cm_hr5);
            mainPanel.Children.Add(cm_hr6);
            mainPanel.Children.Add(cm_hr7);
            mainPanel.Children.Add(cm_hr8);
            mainPanel.Children.Add(cm_hr9);
            mainPanel.Children.Add(cm_hr10);
            mainPanel.Children.Add(cm_hr11);
            mainPanel.Children.Add(cm_hr12);//top-center
            mainPanel.Children.Add(cmtxtblckdate);
            mainPanel.Children.Add(cmtxtblckcountdown);
            mainPanel.Children.Add(cm_actnumcolortxtbx);
            mainPanel.Children.Add(cm_acthrcolortxtbx);
            mainPanel.Children.Add(cm_actminscolortxtbx);
            mainPanel.Children.Add(cm_actsecscolortxtbx);
            mainPanel.Children.Add(cm_acteventdatetxtbx);
            mainPanel.Children.Add(cm_acteventtimetxtbx);
            mainPanel.Children.Add(cm2naftertxtblck);
            mainPanel.Children.Add(cmeventnametxtblck);
            mainPanel.Children.Add(www);
            mainPanel.Children.Add(cm_setupbtn);
            mainPanel.Children.Add(cm_resetbtn);
            
            // Content is assigned here and again, followed by Show, on each completion of the
            // numeral storyboard.
            this.Content = mainPanel;
            // Sweep-in animations: each hand turns from 0 to the current angle in one second.
            // Their targets are refreshed on each completion of the numeral storyboard, before the
            // sweep is begun.
            DoubleAnimation cm_secsdoubleanimationstart = new DoubleAnimation();
            DoubleAnimation cm_minsdoubleanimationstart= new DoubleAnimation();
            DoubleAnimation cm_hrsdoubleanimationstart = new DoubleAnimation();
            cm_secsdoubleanimationstart.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_minsdoubleanimationstart.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hrsdoubleanimationstart.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_secsdoubleanimationstart.From = 0;
            cm_secsdoubleanimationstart.To = cm_secsangle;
            cm_minsdoubleanimationstart.From = 0;
            cm_minsdoubleanimationstart.To = cm_minsangle;
            cm_hrsdoubleanimationstart.From = 0;
            cm_hrsdoubleanimationstart.To = cm_hrsangle;
            // Numeral fan-out: every numeral starts stacked at 12 and turns to its place in one
            // second. HoldEnd keeps the final angle after the storyboard completes.
            DoubleAnimation cm_hr1doubleanimation = new DoubleAnimation();
            cm_hr1doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr1doubleanimation.From = 0;
            cm_hr1doubleanimation.To = 30;
            cm_hr1doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr2doubleanimation = new DoubleAnimation();
            cm_hr2doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr2doubleanimation.From = 0;
            cm_hr2doubleanimation.To = 60;
            cm_hr2doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr3doubleanimation = new DoubleAnimation();
            cm_hr3doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr3doubleanimation.From = 0;
            cm_hr3doubleanimation.To = 90;
            cm_hr3doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr4doubleanimation = new DoubleAnimation();
            cm_hr4doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr4doubleanimation.From = 0;
            cm_hr4doubleanimation.To = 120;
            cm_hr4doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr5doubleanimation = new DoubleAnimation();
            cm_hr5doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr5doubleanimation.From = 0;
            cm_hr5doubleanimation.To = 150;
            cm_hr5doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr6doubleanimation = new DoubleAnimation();
            cm_hr6doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr6doubleanimation.From = 0;
            cm_hr6doubleanimation.To = 180;
            cm_hr6doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr7doubleanimation = new DoubleAnimation();
            cm_hr7doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr7doubleanimation.From = 0;
            cm_hr7doubleanimation.To = 210;
            cm_hr7doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr8doubleanimation = new DoubleAnimation();
            cm_hr8doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr8doubleanimation.From = 0;
            cm_hr8doubleanimation.To = 240;
            cm_hr8doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr9doubleanimation = new DoubleAnimation();
            cm_hr9doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr9doubleanimation.From = 0;
            cm_hr9doubleanimation.To = 270;
            cm_hr9doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr10doubleanimation = new DoubleAnimation();
            cm_hr10doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr10doubleanimation.From = 0;
            cm_hr10doubleanimation.To = 300;
            cm_hr10doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            DoubleAnimation cm_hr11doubleanimation = new DoubleAnimation();
            cm_hr11doubleanimation.Duration = new Duration(System.TimeSpan.FromSeconds(1));
            cm_hr11doubleanimation.From = 0;
            cm_hr11doubleanimation.To = 330;
            cm_hr11doubleanimation.FillBehavior = FillBehavior.HoldEnd;
            // Each animation is bound to its transform by name and to RotateTransform.Angle. The
            // name must match one of the RegisterName calls above.
            Storyboard.SetTargetName(cm_secsdoubleanimationstart, "cm_secsrotate");
            Storyboard.SetTargetProperty(cm_secsdoubleanimationstart, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_minsdoubleanimationstart, "cm_minsrotate");
            Storyboard.SetTargetProperty(cm_minsdoubleanimationstart, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hrsdoubleanimationstart, "cm_hrsrotate");
            Storyboard.SetTargetProperty(cm_hrsdoubleanimationstart, new PropertyPath(RotateTransform.AngleProperty));
            // The sweep-in storyboard holds the three hand animations, which are cleared and
            // re-added on each cycle.
            cmanimationhandstoryboardstart.Children.Add(cm_secsdoubleanimationstart);
            cmanimationhandstoryboardstart.Children.Add(cm_minsdoubleanimationstart);
            cmanimationhandstoryboardstart.Children.Add(cm_hrsdoubleanimationstart);
            Storyboard.SetTargetName(cm_hr1doubleanimation, "cm_hr1rotate");
            Storyboard.SetTargetProperty(cm_hr1doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr2doubleanimation, "cm_hr2rotate");
            Storyboard.SetTargetProperty(cm_hr2doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr3doubleanimation, "cm_hr3rotate");
            Storyboard.SetTargetProperty(cm_hr3doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr4doubleanimation, "cm_hr4rotate");
            Storyboard.SetTargetProperty(cm_hr4doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr5doubleanimation, "cm_hr5rotate");
            Storyboard.SetTargetProperty(cm_hr5doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr6doubleanimation, "cm_hr6rotate");
            Storyboard.SetTargetProperty(cm_hr6doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr7doubleanimation, "cm_hr7rotate");
            Storyboard.SetTargetProperty(cm_hr7doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr8doubleanimation, "cm_hr8rotate");
            Storyboard.SetTargetProperty(cm_hr8doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr9doubleanimation, "cm_hr9rotate");
            Storyboard.SetTargetProperty(cm_hr9doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr10doubleanimation, "cm_hr10rotate");
            Storyboard.SetTargetProperty(cm_hr10doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hr11doubleanimation, "cm_hr11rotate");
            Storyboard.SetTargetProperty(cm_hr11doubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            cm_numbersAnimationStoryboard.Children.Add(cm_hr1doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr2doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr3doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr4doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr5doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr6doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr7doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr8doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr9doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr10doubleanimation);
            cm_numbersAnimationStoryboard.Children.Add(cm_hr11doubleanimation);

            // Steady rotation over 12 hours. The seconds hand turns 360*12*60 = 259200 degrees in
            // 43200 seconds, which is 6 degrees a second. The minutes hand turns 4320 degrees, 360
            // an hour, and the hours hand turns 360. Each To is its From plus whole turns, so when
            // the repeat starts over, the jump back to From shows the same position.
            DoubleAnimation cm_secsdoubleanimation = new DoubleAnimation();
            DoubleAnimation cm_minsdoubleanimation = new DoubleAnimation();
            DoubleAnimation cm_hrsdoubleanimation = new DoubleAnimation();
            cm_secsdoubleanimation.Duration = new Duration(System.TimeSpan.FromHours(12));
            cm_minsdoubleanimation.Duration = new Duration(System.TimeSpan.FromHours(12));
            cm_hrsdoubleanimation.Duration = new Duration(System.TimeSpan.FromHours(12));
            cm_secsdoubleanimation.From = cm_secsangle;
            cm_secsdoubleanimation.To = (360 * 12 * 60) + cm_secsangle;
            // The event moment is the date text plus the time text. DateTime.Parse reads the date
            // in the current culture, and TimeSpan.Parse reads text such as 00:00:00 as hours,
            // minutes and seconds.
            DateTime cm_eventdatetime = new DateTime();
            cm_eventdatetime = DateTime.Parse(cm_acteventdatetxtbx.Text.Trim());
            cm_eventdatetime=cm_eventdatetime.Add(TimeSpan.Parse(cm_acteventtimetxtbx.Text));
            // CurrentTimeInvalidated fires each time this animation's clock advances, which is
            // every rendered frame while it runs, so the text below is rebuilt many times a second
            // rather than once a second. The event date and time are reparsed on every call, so a
            // saved change shows up without rebuilding the face.
            cm_secsdoubleanimation.CurrentTimeInvalidated += ((object sender, EventArgs e) =>
            {
                    cmtxtblckdate.Text = "Today\n" + DateTime.Now.ToLongDateString() + "\n" + DateTime.Now.ToLongTimeString();
                        cm_eventdatetime = DateTime.Parse(cm_acteventdatetxtbx.Text.Trim());
                        cm_eventdatetime = cm_eventdatetime.Add(TimeSpan.Parse(cm_acteventtimetxtbx.Text));
                        // Opacity rises and falls once a minute: second 0 gives 0, 15 gives 0.5,
                        // 30 gives 1, 45 gives 0.5 and 59 gives 1/30.
                        if (DateTime.Now.Second <= 30)
                        {
                            cmeventnametxtblck.Opacity = (DateTime.Now.Second) / 30.0;
                        }
                        else
                        {
                            cmeventnametxtblck.Opacity = (60 - DateTime.Now.Second) / 30.0;
                        }
                        cmtxtblckcountdown.Text = "Days    Hours   Mins  Seconds";
                        cm_actnumcolortxtbx.FontWeight = FontWeights.Bold;
                        cm_acthrcolortxtbx.FontWeight = FontWeights.Bold;
                        cm_actminscolortxtbx.FontWeight = FontWeights.Bold;
                        cm_actsecscolortxtbx.FontWeight = FontWeights.Bold;
                        cm_acteventdatetxtbx.FontWeight = FontWeights.Bold;
                        // Removing keyboard focus from the countdown and date boxes keeps the user
                        // from editing what the handler keeps overwriting.
                        cm_actnumcolortxtbx.Focusable = false;cm_acthrcolortxtbx.Focusable = false;cm_actminscolortxtbx.Focusable = false;cm_actsecscolortxtbx.Focusable = false;
                        cm_acteventdatetxtbx.Focusable = false;cm_acteventtimetxtbx.Focusable = false;
                        // Counting down: the TimeSpan components split the remaining time into
                        // days, hours, minutes and seconds. With the event at midnight and the
                        // time now 22:30:15 the evening before, this shows 0 days, 1 hour, 29
                        // minutes and 45 seconds. Each component calls DateTime.Now again, so each
                        // is read at a slightly different instant.
                        if (DateTime.Now <= cm_eventdatetime) {
                         cm_actnumcolortxtbx.Text = Math.Truncate((cm_eventdatetime-DateTime.Now).TotalDays).ToString();
                            cm_actnumcolortxtbx.Text=(cm_eventdatetime-DateTime.Now).Days.ToString();
                            cm_acthrcolortxtbx.Text = (cm_eventdatetime - DateTime.Now).Hours.ToString();
                            cm_actminscolortxtbx.Text = (cm_eventdatetime - DateTime.Now).Minutes.ToString();
                            cm_actsecscolortxtbx.Text = (cm_eventdatetime - DateTime.Now).Seconds.ToString();
                            // Writes the long date form into the date box; the next frame parses
                            // this text back.
                            cm_acteventdatetxtbx.Text = cm_eventdatetime.ToLongDateString();
                            cm2naftertxtblck.Text = "to";
                            cm2naftertxtblck.Foreground = Brushes.Black;
                        }
                        else {
                            cm_actnumcolortxtbx.Text =Math.Abs(Math.Truncate((cm_eventdatetime - DateTime.Now).TotalDays)).ToString();
                            cm_actnumcolortxtbx.Text=(Math.Abs((cm_eventdatetime-DateTime.Now).Days)).ToString();
                            cm_acthrcolortxtbx.Text =Math.Abs((cm_eventdatetime - DateTime.Now).Hours).ToString();
                            cm_actminscolortxtbx.Text = Math.Abs((cm_eventdatetime - DateTime.Now).Minutes).ToString();
                            cm_actsecscolortxtbx.Text = Math.Abs((cm_eventdatetime - DateTime.Now).Seconds).ToString();
                            cm_acteventdatetxtbx.Text = cm_eventdatetime.ToLongDateString();
                            cm2naftertxtblck.Text = "after";
                            cm2naftertxtblck.Foreground = Brushes.Red;
                        }
            });

            cm_minsdoubleanimation.From = cm_minsangle;
            cm_minsdoubleanimation.To = (360 * 12) + cm_minsangle;
            cm_hrsdoubleanimation.From = cm_hrsangle;
            cm_hrsdoubleanimation.To = 360 + cm_hrsangle;
            Storyboard.SetTargetName(cm_secsdoubleanimation, "cm_secsrotate");
            Storyboard.SetTargetProperty(cm_secsdoubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_minsdoubleanimation, "cm_minsrotate");
            Storyboard.SetTargetProperty(cm_minsdoubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            Storyboard.SetTargetName(cm_hrsdoubleanimation, "cm_hrsrotate");
            Storyboard.SetTargetProperty(cm_hrsdoubleanimation, new PropertyPath(RotateTransform.AngleProperty));
            cmtimeanimationstoryboard.Children.Add(cm_secsdoubleanimation);
            cmtimeanimationstoryboard.Children.Add(cm_minsdoubleanimation);
            cmtimeanimationstoryboard.Children.Add(cm_hrsdoubleanimation);
            // Repeating forever keeps the hands turning beyond the first 12 hours.
            cmtimeanimationstoryboard.RepeatBehavior = RepeatBehavior.Forever;
            
            // Begins the chain once the second hand has been loaded into the visual tree, after
            // the window content is in place, so the numerals fan out where the user can see them.
            cm_secshand.Loaded += new RoutedEventHandler(
                delegate(object sender, RoutedEventArgs e)
                {
                    cm_numbersAnimationStoryboard.Begin(this);
                }
                );
            // Runs after the numerals finish. It recomputes the angles from the current time,
            // since time has passed since the face was built or the clock was stopped. It then
            // reapplies every applied setting to the face and begins the hand sweep.
            // cm_clock_restart re-enters the chain here after the dialog closes, which is how
            // saved changes reach the face.
            cm_numbersAnimationStoryboard.Completed += ((object sender, EventArgs e) =>
            {
                
                            //refresh values
                            cm_secsangle = 6;
                            // Same formulas as at build time: 6 degrees per second, 6 per minute
                            // plus 0.1 per second, and 30 per hour plus 0.5 per minute.
                            cm_secsangle = cm_secsangle * DateTime.Now.Second;
                            //minutes angle
                            cm_minsangle = 6;
                            cm_minsangle = cm_minsangle * DateTime.Now.Minute;
                            cm_minsangle += ((6 * cm_secsangle) / 360);
                            //hours angle
                            cm_hrsangle = 30;
                            cm_hrsangle = cm_hrsangle * DateTime.Now.Hour;
                            cm_hrsangle += ((30 * cm_minsangle) / 360);

                            cm_secsdoubleanimationstart.From = 0;
                            cm_secsdoubleanimationstart.To = cm_secsangle;
                            cm_minsdoubleanimationstart.From = 0;
                            cm_minsdoubleanimationstart.To = cm_minsangle;
                            cm_hrsdoubleanimationstart.From = 0;
                            cm_hrsdoubleanimationstart.To = cm_hrsangle;
                            // The same animation objects are cleared and re-added after their From
                            // and To have changed, so the next Begin builds its clocks from the
                            // new values.
                            cmanimationhandstoryboardstart.Children.Clear();
                            cmanimationhandstoryboardstart.Children.Add(cm_secsdoubleanimationstart);
                            cmanimationhandstoryboardstart.Children.Add(cm_minsdoubleanimationstart);
                            cmanimationhandstoryboardstart.Children.Add(cm_hrsdoubleanimationstart);
                            cm_secsdoubleanimation.From = cm_secsangle;
                            cm_secsdoubleanimation.To = (360 * 12 * 60) + cm_secsangle;
                            cm_minsdoubleanimation.From = cm_minsangle;
                            cm_minsdoubleanimation.To = (360 * 12) + cm_minsangle;
                            cm_hrsdoubleanimation.From = cm_hrsangle;
                            cm_hrsdoubleanimation.To = 360 + cm_hrsangle;
                            cmtimeanimationstoryboard.Children.Clear();
                            cmtimeanimationstoryboard.Children.Add(cm_secsdoubleanimation);
                            cmtimeanimationstoryboard.Children.Add(cm_minsdoubleanimation);
                            cmtimeanimationstoryboard.Children.Add(cm_hrsdoubleanimation);
                            cmtimeanimationstoryboard.RepeatBehavior = RepeatBehavior.Forever;
                
                            this.Title = cm_acttitletxtbx.Text;
                
                //update colors
                try
                {//clock face and rim
                    // Colours are read from the Foreground of the applied boxes, which is where
                    // Save, reset and the settings file keep them.
                    cmellipse.Fill = cm_actcclfacecolortxtbx.Foreground;
                    cmellipse.Stroke = cm_actcclrwndcolortxtbx.Foreground;
                    cmtextblock.Text = cm_actbrandtxtbx.Text.Trim();
                    //number colors
                    cm_12.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_11.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_10.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_1.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_2.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_3.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_4.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_5.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_6.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_7.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_8.Foreground = cm_actnumcolortxtbx.Foreground;
                    cm_9.Foreground = cm_actnumcolortxtbx.Foreground;
                    //clock hand colors
                    cm_hrshand.Fill = cm_acthrcolortxtbx.Foreground;
                    cm_hrshand.Stroke = cm_acthrcolortxtbx.Foreground;
                    cm_minshand.Fill = cm_actminscolortxtbx.Foreground;
                    cm_minshand.Stroke = cm_actminscolortxtbx.Foreground;
                    cm_secshand.Fill = cm_actsecscolortxtbx.Foreground;
                    cm_secshand.Stroke = cm_actsecscolortxtbx.Foreground;

                    // The countdown header grows to size 14 and stays bold after the first cycle.
                    cmtxtblckcountdown.FontSize = 14;
                    cmtxtblckcountdown.FontWeight = FontWeights.Bold;
                    // With the image option on, the picture is reloaded from the applied path on
                    // every cycle.
                    if (cm_actimagechk.IsChecked == true)
                    {
                        //background
                        BitmapImage myBitmapImage = new BitmapImage();
                        myBitmapImage.BeginInit();
                        // The picture decodes at the window width of 400 pixels. IgnoreImageCache
                        // makes WPF read the file again rather than reuse a cached copy, so a new
                        // picture saved under the same path shows on the next cycle.
                        myBitmapImage.DecodePixelWidth = (int)this.Width;
                        myBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                        myBitmapImage.CacheOption = BitmapCacheOption.None;

                        // An absolute file path becomes a file Uri. Blank or relative text throws,
                        // and the catch below reports the error.
                        myBitmapImage.UriSource = new Uri(cm_actbackgroundtxtbx.Text.Trim());
                        myBitmapImage.EndInit();               
                        myImage.Source = myBitmapImage;
                        // Converts the percent to an opacity, so 30 gives 0.3; text that is not a
                        // number throws into the catch below.
                        myImage.Opacity = (Double.Parse(cm_actbgroundopacitytxtbx.Text.Trim()) / 100.0);
                        // Contains prevents inserting the picture twice, and index 0 keeps it
                        // behind the face.
                        if (!mainPanel.Children.Contains(myImage))
                        {
                            mainPanel.Children.Insert(0, myImage);
                        }
                    }
                    else
                    {
                        if (mainPanel.Children.Contains(myImage))
                        {
                            mainPanel.Children.Remove(myImage);
                        }
                    }
                }
                catch (Exception f)
                {
                    // A failure anywhere above shows its message and skips the remaining colour
                    // and image steps. The label, layout and sweep steps after this block still
                    // run.
                    MessageBox.Show(f.Message, "Bichronizer: Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                 }
                // The brand and event labels copy text, font family, size and colour from the
                // applied boxes.
                cm_clockbrandname.FontWeight = FontWeights.Medium;
                cm_clockbrandname.Content = cm_actbrandtxtbx.Text.Trim();
                cm_clockbrandname.FontFamily = cm_actbrandtxtbx.FontFamily;
                cm_clockbrandname.FontSize = cm_actbrandtxtbx.FontSize;
                cm_clockbrandname.Foreground = cm_actbrandtxtbx.Foreground;
                cm_clockeventname.FontSize = cm_acteventnametxtbx.FontSize;
                cm_clockeventname.FontWeight = FontWeights.Bold;
                cm_clockeventname.Content = cm_acteventnametxtbx.Text.Trim();
                cm_clockeventname.FontFamily = cm_acteventnametxtbx.FontFamily;
                cm_clockeventname.FontSize = cm_acteventnametxtbx.FontSize;
                cm_clockeventname.Foreground = cm_acteventnametxtbx.Foreground;
                cmtextblock.Text = cm_actbrandtxtbx.Text.Trim();
                // UpdateLayout forces a measure and arrange pass, so ActualWidth reflects the new
                // text and font before the centring below reads it.
                cm_clockbrandname.UpdateLayout();
                cm_clockeventname.UpdateLayout();
                // Labels reported wider than 140 are clamped to a width of 140.
                if (cm_clockbrandname.ActualWidth > 140) {
                    cm_clockbrandname.Width = 140;
                }
                else {
                    // Narrower labels are measured against a space 140 wide.
                    cm_clockbrandname.Measure(new System.Windows.Size(140, cm_clockbrandname.ActualHeight));
                    
                }
                // Centres the label over x 250, using left = 180 + (140 - width) / 2. A label 60
                // wide gets 180 + 40 = 220 and spans 220 to 280.
                cm_clockbrandname.Margin = new Thickness(180 + ((140 - cm_clockbrandname.ActualWidth) / 2), 99, 0, 0);
                if (cm_clockeventname.ActualWidth > 140) {
                    cm_clockeventname.Width = 140;
                }
                else {
                    cm_clockeventname.Measure(new System.Windows.Size(140, cm_clockeventname.ActualHeight));
                }
                // Same centring for the event name, on the row at y 180.
                cm_clockeventname.Margin = new Thickness(180 + ((140 - cm_clockeventname.ActualWidth) / 2), 180, 0, 0);
                cm_clockbrandname.UpdateLayout();
                cm_clockeventname.UpdateLayout();
                // The event name under the countdown uses the event font 5 units larger, so a
                // setting of 12 shows at 17.
                cmeventnametxtblck.FontFamily = cm_acteventnametxtbx.FontFamily;
                cmeventnametxtblck.FontSize = (cm_acteventnametxtbx.FontSize)+5;
                cmeventnametxtblck.Foreground = cm_acteventnametxtbx.Foreground;
                cmeventnametxtblck.Text = cm_acteventnametxtbx.Text;
                DateTime cm_now=DateTime.Now;
                var cmmyresult=DateTime.Compare(cm_now.Date,DateTime.Parse(cm_acteventdatetxtbx.Text.Trim()).Date);
                // Content is assigned again and the window shown, which brings it back if it was
                // hidden while the dialog was open.
                this.Content = mainPanel;
                this.Show();
                // Sweeps the hands in; this storyboard's Completed handler then begins the 12-hour
                // rotation.
                cmanimationhandstoryboardstart.Begin(this);
                });


            // Begins the 12-hour rotation after the sweep. Its From angles equal the sweep's To
            // angles, so the hands continue from where the sweep left them. Beginning it on the
            // same properties replaces the sweep animations.
            cmanimationhandstoryboardstart.Completed += ((object sender, EventArgs e) =>
            {
                cmtimeanimationstoryboard.Begin(this);
            });
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ends the whole application, including the hidden personalization window.
            Application.Current.Shutdown();
                    
        }

        /// <summary>
        /// Stops the 12-hour rotation. The per-frame countdown handler runs on that storyboard, so
        /// the countdown stops changing too until cm_clock_restart starts the chain again. A
        /// failure shows its message and closes the window, which ends the application.
        /// </summary>
        private void cm_clock_stop() {
            try
            {
                cmtimeanimationstoryboard.Stop(this);
            }
            catch (System.Exception tx)
            {
                MessageBox.Show(tx.Message, "Bichronizer: Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                Close();
            }
        }

        //Restart clock
        private void cm_clock_restart()
        {
            try
            {
                // Restarts the chain from the numeral fan-out. Its Completed handler reapplies the
                // applied settings and starts the hands again.
                cm_numbersAnimationStoryboard.Begin(this);
             }
            catch (System.Exception tx)
            {
                MessageBox.Show(tx.Message, "Bichronizer: Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                Close();
            }
            // Topmost is set from the applied checkbox in both directions, so the stay-on-top
            // choice can be turned off as well as on.
            this.Topmost = cm_actstaytop.IsChecked == true;
        }


        //Determine the current time
        private void cm_getclockhandpositions()
        {
            DateTime cm_time = new DateTime();
            // Reads DateTime.Now once, so the three fields below come from the same instant.
            cm_time = DateTime.Now;
            cm_hrs = cm_mins = cm_secs = 0;
            cm_hrs = cm_time.Hour;
            cm_mins = cm_time.Minute;
            cm_secs = cm_time.Second;
        }

        //Launch browser to the sponsor website
        private void cm_wwwclick(Label sender, MouseButtonEventArgs e)
        {
            Process.Start("http://www.sponsor.example");
        }

        #endregion



        #region bichronizer personalization

        /// <summary>
        /// Creates every shared control and storyboard before any other method touches them. Each
        /// checkbox is made two-state and unchecked, so IsChecked starts as false rather than null.
        /// </summary>
        private void cm_createglobal_valuables() {
            cmsetup_win = new Window();
            cmsetup_win.Loaded += cmsetup_win_Loaded;
            cm_savebtn = new Button();
            cm_cancelbtn = new Button();
            cm_numbersAnimationStoryboard = new Storyboard();
            cmanimationhandstoryboardstart = new Storyboard();
            cmtimeanimationstoryboard = new Storyboard();
            cm_acttitletxtbx = new TextBox();
            cm_actbrandtxtbx = new TextBox();
            cm_acteventnametxtbx = new TextBox();
            cm_acteventcolortxtbx = new TextBox();
            cm_acteventdatetxtbx = new TextBox();
            cm_acteventtimetxtbx = new TextBox();
            cm_actcolorstxtbx = new TextBox();
            cm_acthrcolortxtbx = new TextBox();
            cm_actminscolortxtbx = new TextBox();
            cm_actsecscolortxtbx = new TextBox();
            cm_actnumcolortxtbx = new TextBox();
            cm_actcclfacecolortxtbx = new TextBox();
            cm_actcclrwndcolortxtbx = new TextBox();
            cm_actbackgroundtxtbx = new TextBox();
            cm_actbgroundopacitytxtbx = new TextBox();
            cm_actstaytop = new CheckBox();
            cm_tmptitletxtbx = new TextBox();
            cm_tmpbrandtxtbx = new TextBox();
            cm_tmpeventnametxtbx = new TextBox();
            cm_tmpeventcolortxtbx = new TextBox();
            cm_tmpeventdatetxtbx = new TextBox();
            cm_tmpeventtimetxtbx = new TextBox();
            cm_tmpcolorstxtbx = new TextBox();
            cm_tmphrcolortxtbx = new TextBox();
            cm_tmpminscolortxtbx = new TextBox();
            cm_tmpsecscolortxtbx = new TextBox();
            cm_tmpnumcolortxtbx = new TextBox();
            cm_tmpcclfacecolortxtbx = new TextBox();
            cm_tmpcclrwndcolortxtbx = new TextBox();
            cm_tmpbackgroundtxtbx = new TextBox();
            cm_tmpbgroundopacitytxtbx = new TextBox();
            cm_tmpstaytop = new CheckBox();
            cm_actstaytop.IsThreeState = false;cm_actstaytop.IsChecked = false;
            cm_tmpstaytop.IsThreeState = false;cm_tmpstaytop.IsChecked = false;
            cm_tmpimagechk = new CheckBox();
            cm_actimagechk = new CheckBox();
            cm_actimagechk.IsThreeState = false;cm_actimagechk.IsChecked = false;
            cm_tmpimagechk.IsThreeState = false;cm_tmpimagechk.IsChecked = false;
            // Created here so that cm_createsetup_win can configure it and the reset and setup
            // methods can set its date.
            cm_eventdatepiker = new DatePicker();
            cm_usercolorbtn = new Button();
            cm_eventnmcolorbtn = new Button();
            cm_eventnmfontbtn = new Button();
            cm_userfontbtn = new Button();
            cm_cclfacecolorbtn = new Button();
            cm_cclrwndcolorbtn = new Button();
            cm_numcolorbtn = new Button();
            cm_hrscolorbtn = new Button();
            cm_minscolorbtn = new Button();
            cm_secscolorbtn = new Button();
            cm_hrcolorlbl = new Label();
            cm_minscolorlbl = new Label();
            cm_secscolorlbl = new Label();
            cm_numcolorlbl = new Label();
            cm_cclfacecolorlbl = new Label();
            cm_cclrwndcolorlbl = new Label();
        }
        /// <summary>
        /// Builds the personalization window's canvas, places each label, box and button by Margin,
        /// and wires the buttons and validators. WindowStyle None removes the title bar.
        /// </summary>
        private void cm_createsetup_win() {
            cmsetup_win = new Window();
            cmsetup_win.Title = "Bichronizer personalization";
            cmsetup_win.WindowStyle = WindowStyle.None;
            cmsetup_win.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            // MaxHeight 550 and MinWidth 550 bound the 600x450 size set further down.
            cmsetup_win.MaxHeight = 550;
            cmsetup_win.MinWidth = 550;
            cmsetup_win.Top = 30;
            // Placed 500 px plus the clock's fixed width of 400 left of the screen's right edge, so
            // it sits beside the clock, which cm_bichronizerclockrun sizes to 400.
            cmsetup_win.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 500 - 400;
            //window title
            Label cm_setup_win_title_lbl = new Label();
            cm_setup_win_title_lbl.Content = "Window title";
            cm_setup_win_title_lbl.Margin = new Thickness(10, 50, 0, 0);
            //branding
            Label cmbrandlabel = new Label();
            cmbrandlabel.Content = "Brand";
            cmbrandlabel.Margin = new Thickness(10, 100, 0, 0);
            // A local button for the brand colour. Its Name lets cm_colorbtn_Click recognize it
            // even though it is not the cm_usercolorbtn field.
            Button cmuserset = new Button();
            cmuserset.Content = "Color";
            // Colour and font handlers tell buttons apart by Name, so these strings must match the
            // comparisons in cm_colorbtn_Click and cm_changefont exactly.
            cmuserset.Name = "cm_usercolorbtn";
            cmuserset.Margin = new Thickness(420, 100, 0, 0);
            cmuserset.Click += new RoutedEventHandler(cm_colorbtn_Click);
            // The font buttons go to cm_changefont, which also tells them apart by Name.
            cm_userfontbtn.Content = "Font";
            cm_userfontbtn.Name = "cm_userfontbtn";
            cm_userfontbtn.Margin = new Thickness(470, 100, 0, 0);
            cm_userfontbtn.Click += new RoutedEventHandler(cm_changefont);
            //event
            Label cm_eventlbl = new Label();
            cm_eventlbl.Content = "Event Name";
            cm_eventlbl.Margin = new Thickness(10, 150, 0, 0);
            cm_eventnmcolorbtn.Content = "Color";
            cm_eventnmcolorbtn.Name = "cm_eventnmcolorbtn";
            cm_eventnmcolorbtn.Margin = new Thickness(420, 150, 0, 0);
            cm_eventnmcolorbtn.Click += new RoutedEventHandler(cm_colorbtn_Click);
            cm_eventnmfontbtn.Content = "Font";
            cm_eventnmfontbtn.Name = "cm_eventnmfontbtn";
            cm_eventnmfontbtn.Margin = new Thickness(470, 150, 0, 0);
            cm_eventnmfontbtn.Click += new RoutedEventHandler(cm_changefont);
            //date and time
            Label cm_datelbl = new Label();
            cm_datelbl.Content = "Date";
            cm_datelbl.Margin = new Thickness(10, 210, 0, 0);
            Label cm_timelbl = new Label();
            cm_timelbl.Content = "Time";
            cm_timelbl.Margin = new Thickness(300, 210, 0, 0);

            // The preview labels take their starting colour from the Foreground of the dialog
            // boxes.
            cm_hrcolorlbl.Content = "Clock";
            cm_hrcolorlbl.Foreground = cm_tmphrcolortxtbx.Foreground;
            cm_hrcolorlbl.Margin = new Thickness(10, 240, 0, 0);

            cm_minscolorlbl.Content = "Minute";
            cm_minscolorlbl.Foreground = cm_tmpminscolortxtbx.Foreground;
            cm_minscolorlbl.Margin = new Thickness(160, 240, 0, 0);

            cm_secscolorlbl.Content = "Seconds";
            cm_secscolorlbl.Foreground = cm_tmpsecscolortxtbx.Foreground;
            cm_secscolorlbl.Margin = new Thickness(290, 240, 0, 0);

            cm_numcolorlbl.Content = "Clock Numbers";
            cm_numcolorlbl.Foreground = cm_tmpnumcolortxtbx.Foreground;
            cm_numcolorlbl.Margin = new Thickness(10, 270, 0, 0);

            cm_cclfacecolorlbl.Content = "Clock Face";
            cm_cclfacecolorlbl.Foreground = cm_tmpcclfacecolortxtbx.Foreground;
            cm_cclfacecolorlbl.Margin = new Thickness(10, 300, 0, 0);

            cm_cclfacecolorbtn.Content = "Inner circle";
            cm_cclfacecolorbtn.Name = "cm_cclfacecolorbtn";
            cm_cclfacecolorbtn.Margin = new Thickness(200, 270, 0, 0);
            cm_cclfacecolorbtn.Click += new RoutedEventHandler(cm_colorbtn_Click);

            cm_cclrwndcolorlbl.Content = "Clock circle";
            cm_cclrwndcolorlbl.Foreground = cm_tmpcclrwndcolortxtbx.Foreground;
            cm_cclrwndcolorlbl.Margin = new Thickness(160, 300, 0, 0);
            cm_cclrwndcolorbtn.Content = "Outer circle";
            cm_cclrwndcolorbtn.Name = "cm_cclrwndcolorbtn";
            cm_cclrwndcolorbtn.Margin = new Thickness(290, 270, 0, 0);
            cm_cclrwndcolorbtn.Click += new RoutedEventHandler(cm_colorbtn_Click);
            // Opens a file picker that writes the chosen path into cm_tmpbackgroundtxtbx.
            Button cm_bckgrnd_btn = new Button();
            cm_bckgrnd_btn.Content = "Background";
            cm_bckgrnd_btn.Margin = new Thickness(10, 330, 0, 0);
            cm_bckgrnd_btn.Click += new RoutedEventHandler(cm_changebackground);
            //dark room
            Label cmstaytoplbl = new Label();
            cmstaytoplbl.Content = "Stay visible?";
            cmstaytoplbl.Margin = new Thickness(10, 350, 0, 0);
            // Placeholder texts. cm_setdefaults blanks them, and cm_bichronizersetup fills them
            // from the applied values before the dialog is shown.
            cm_tmptitletxtbx.Text = "Count down title";
            cm_tmptitletxtbx.Margin = new Thickness(110, 50, 0, 0);

            cm_tmpbrandtxtbx.Text = "Designer Name";
            cm_tmpbrandtxtbx.Margin = new Thickness(110, 100, 0, 0);


            cm_tmpeventnametxtbx.Text = "Event Name";
            cm_tmpeventnametxtbx.Focusable = true;
            cm_tmpeventnametxtbx.Margin = new Thickness(110, 150, 0, 0);
            cm_tmpeventcolortxtbx.Text = "Event colour";
            cm_tmpeventcolortxtbx.Margin = new Thickness(110, 160, 0, 0);

            // The default event text is 1 January of next year in year/month/day form, and it
            // seeds the date picker below.
            cm_tmpeventdatetxtbx.Text = DateTime.Now.AddYears(1).Year.ToString().Trim() + "/01/01";

            cm_tmpeventtimetxtbx.Text = "Time";
            cm_tmpeventtimetxtbx.Margin = new Thickness(340, 210, 0, 0);
            // Validates the time whenever focus leaves the box.
            cm_tmpeventtimetxtbx.LostFocus += new RoutedEventHandler(cm_tmpeventtimetxtbx_LostFocus);
            cm_tmpcolorstxtbx.Text = "Colours";
            cm_tmpcolorstxtbx.Margin = new Thickness(110, 170, 0, 0);
            cm_tmphrcolortxtbx.Text = "Hour hand";
            cm_tmphrcolortxtbx.Margin = new Thickness(110, 240, 0, 0);
            cm_hrscolorbtn.Content = "Hour hand";
            cm_hrscolorbtn.Name = "cm_hrscolorbtn";
            cm_hrscolorbtn.Margin = new Thickness(120, 240, 0, 0);
            cm_hrscolorbtn.Click += new RoutedEventHandler(cm_colorbtn_Click);

            cm_tmpminscolortxtbx.Text = "Minute Hand";
            cm_tmpminscolortxtbx.Margin = new Thickness(260, 240, 0, 0);
            cm_minscolorbtn.Content = "Minute hand";
            cm_minscolorbtn.Name = "cm_minscolorbtn";
            cm_minscolorbtn.Margin = new Thickness(200, 240, 0, 0);
            cm_minscolorbtn.Click += new RoutedEventHandler(cm_colorbtn_Click);

            cm_tmpsecscolortxtbx.Text = "Seconds Hand";
            cm_tmpsecscolortxtbx.Margin = new Thickness(110, 240, 0, 0);
            cm_secscolorbtn.Content = "Seconds hand";
            cm_secscolorbtn.Name = "cm_secscolorbtn";
            cm_secscolorbtn.Margin = new Thickness(290, 240, 0, 0);
            cm_secscolorbtn.Click += new RoutedEventHandler(cm_colorbtn_Click);

            cm_tmpnumcolortxtbx.Text = "Clock Numbers";
            cm_tmpnumcolortxtbx.Margin = new Thickness(110, 270, 0, 0);
            cm_numcolorbtn.Content = "Numbers";
            cm_numcolorbtn.Name = "cm_numcolorbtn";
            cm_numcolorbtn.Margin = new Thickness(120, 270, 0, 0);
            cm_numcolorbtn.Click += new RoutedEventHandler(cm_colorbtn_Click);

            cm_tmpcclrwndcolortxtbx.Text = "Clock circle";
            cm_tmpcclrwndcolortxtbx.Margin = new Thickness(110, 270, 0, 0);
            cm_tmpcclfacecolortxtbx.Text = "Clock face";
            cm_tmpcclfacecolortxtbx.Margin = new Thickness(110, 350, 0, 0);

            cm_tmpimagechk.IsChecked = false;
            cm_tmpimagechk.Margin = new Thickness(110, 335, 0, 0);
            cm_tmpimagechk.VerticalAlignment = VerticalAlignment.Bottom;
            cm_tmpbgroundopacitytxtbx.Text = "Background";
            cm_tmpbgroundopacitytxtbx.Margin = new Thickness(130, 330, 0, 0);
            // Validates the opacity percent whenever focus leaves the box.
            cm_tmpbgroundopacitytxtbx.LostFocus += new RoutedEventHandler(cm_tmpbgroundopacitytxtbx_LostFocus);

            cm_tmpbackgroundtxtbx.Text = "Background";
            cm_tmpbackgroundtxtbx.Margin = new Thickness(160, 330, 0, 0);
            cm_tmpstaytop.IsChecked = false;
            cm_tmpstaytop.Margin = new Thickness(110, 355, 0, 0);
            cm_tmpstaytop.VerticalAlignment = VerticalAlignment.Bottom;

            // Save commits the pending values. Cancel leaves the applied boxes as they were, which
            // discards the edits.
            cm_savebtn.Content = "Save";
            cm_savebtn.Margin = new Thickness(10, 390, 0, 0);
            cm_savebtn.Click += new RoutedEventHandler(cm_savebtn_Click);
            cm_cancelbtn.Content = "Cancel";
            cm_cancelbtn.Margin = new Thickness(350, 390, 0, 0);
            cm_cancelbtn.Click += new RoutedEventHandler(cm_cancelbtn_Click);
            // The picker accepts the full DateTime range and is seeded from the default text.
            // cm_setdefaults then sets it to today, and cm_bichronizersetup sets it to the applied
            // event date.
            cm_eventdatepiker.SelectedDateFormat = System.Windows.Controls.DatePickerFormat.Short;
            cm_eventdatepiker.DisplayDateStart = DateTime.Parse("0001/01/01");cm_eventdatepiker.DisplayDateEnd = DateTime.Parse("9999/12/31");
            cm_eventdatepiker.SelectedDate = DateTime.Parse(cm_tmpeventdatetxtbx.Text.Trim());
            cm_eventdatepiker.DisplayDate = DateTime.Now;cm_eventdatepiker.IsTodayHighlighted = true;
            cm_eventdatepiker.Margin = new Thickness(110, 210, 0, 0);
            TextBlock cmsetupwintitle = new TextBlock();
            cmsetupwintitle.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            cmsetupwintitle.Foreground = Brushes.Black;
            cmsetupwintitle.FontSize = 16;
            cmsetupwintitle.FontWeight = FontWeights.UltraBold;
            cmsetupwintitle.FontStretch = FontStretches.Expanded;
            cmsetupwintitle.Text="Bichronizer PERSONALIZATION";
            // Dialog canvas; as on the clock, Margins position its children. The colour boxes for
            // the hands, numbers and face are not added to it and serve only to hold pending
            // colours.
            Canvas mainPanel = new Canvas();
            cmsetup_win.Width = 600; cmsetup_win.Height = 450;
            mainPanel.Width = 550; mainPanel.Height = 400;
            mainPanel.Children.Add(cmsetupwintitle);
            mainPanel.Children.Add(cm_setup_win_title_lbl);
            mainPanel.Children.Add(cmbrandlabel);
            mainPanel.Children.Add(cmuserset);
            mainPanel.Children.Add(cm_eventlbl);
            mainPanel.Children.Add(cm_eventnmcolorbtn);
            mainPanel.Children.Add(cm_eventnmfontbtn);
            mainPanel.Children.Add(cm_userfontbtn);
            mainPanel.Children.Add(cm_datelbl);
            mainPanel.Children.Add(cm_timelbl);
            mainPanel.Children.Add(cm_cclrwndcolorbtn);
            mainPanel.Children.Add(cm_hrscolorbtn);
            mainPanel.Children.Add(cm_minscolorbtn);
            mainPanel.Children.Add(cm_secscolorbtn);
            mainPanel.Children.Add(cm_numcolorbtn);
            mainPanel.Children.Add(cm_hrcolorlbl);
            mainPanel.Children.Add(cm_cclfacecolorbtn);
            mainPanel.Children.Add(cm_bckgrnd_btn);
            mainPanel.Children.Add(cmstaytoplbl);
            mainPanel.Children.Add(cm_tmptitletxtbx);
            mainPanel.Children.Add(cm_tmpbrandtxtbx);
            mainPanel.Children.Add(cm_tmpeventnametxtbx);
            mainPanel.Children.Add(cm_tmpeventtimetxtbx);
            mainPanel.Children.Add(cm_tmpbackgroundtxtbx);
            mainPanel.Children.Add(cm_tmpbgroundopacitytxtbx);
            mainPanel.Children.Add(cm_tmpstaytop);
            mainPanel.Children.Add(cm_tmpimagechk);
            mainPanel.Children.Add(cm_eventdatepiker);
            mainPanel.Children.Add(cm_savebtn);
            mainPanel.Children.Add(cm_cancelbtn);
            cmsetup_win.Content = mainPanel;
            // Stays hidden until cm_bichronizersetup opens it with ShowDialog.
            cmsetup_win.Hide();
        }
        /// <summary>
        /// Accepts only HH:MM:SS: exactly 8 characters, colons at positions 2 and 5 and nowhere
        /// else, digits everywhere else, hours up to 23, and minutes and seconds up to 59. On any
        /// failure, Undo reverts the most recent edit and focus returns to the box. For example,
        /// 07:05:00 passes, 7:05:00 fails on length and 24:00:00 fails on range.
        /// </summary>
        private void cm_tmpeventtimetxtbx_LostFocus(object sender, RoutedEventArgs e)
        {
            string cmtext = "";
            if (cm_tmpeventtimetxtbx.Text.Length != 8) {
                cm_tmpeventtimetxtbx.Undo();cm_tmpeventtimetxtbx.Focus();return;
            }
            cmtext = cm_tmpeventtimetxtbx.Text;
            if (!(cmtext.Contains(":"))) {
                cm_tmpeventtimetxtbx.Undo();cm_tmpeventtimetxtbx.Focus();return;
            }
            // IndexOf finds the first colon, which must be at position 2. The search from position
            // 3 must find the second colon at 5, and LastIndexOf rules out a third.
            if (cmtext.IndexOf(':') != 2) {
                cm_tmpeventtimetxtbx.Undo();cm_tmpeventtimetxtbx.Focus();return;
            }
            if (cmtext.IndexOf(':', 3) != 5) {
                cm_tmpeventtimetxtbx.Undo();cm_tmpeventtimetxtbx.Focus();return;
            }
           
            if (cmtext.LastIndexOf(':') != 5) {
                 cm_tmpeventtimetxtbx.Undo();cm_tmpeventtimetxtbx.Focus();return;
            }
            // With the colons removed, the text must be six digits: hours, minutes and seconds in
            // pairs.
            cmtext = cm_tmpeventtimetxtbx.Text.Replace(":", "");
            foreach (char cmtmpchr in cmtext) {
                if (!(Char.IsDigit(cmtmpchr))) {
                    cm_tmpeventtimetxtbx.Undo();cm_tmpeventtimetxtbx.Focus();return;
                }
            }
            if (int.Parse(cmtext.Substring(0, 2)) > 23 || int.Parse(cmtext.Substring(2, 2)) > 59 || int.Parse(cmtext.Substring(4, 2)) > 59) {
                cm_tmpeventtimetxtbx.Undo();cm_tmpeventtimetxtbx.Focus();
            }
            
        }

        /// <summary>
        /// Accepts 1 to 3 digits with a value from 0 to 100; anything else is undone and focus
        /// returns to the box. For example, 30 passes, 150 fails on range, 3a fails the digit check
        /// and an empty box fails on length.
        /// </summary>
        private void cm_tmpbgroundopacitytxtbx_LostFocus(object sender, RoutedEventArgs e)
        {
            string cmtext = "";
            if (cm_tmpbgroundopacitytxtbx.Text.Length == 0 || cm_tmpbgroundopacitytxtbx.Text.Length>3)
            {
                cm_tmpbgroundopacitytxtbx.Undo(); cm_tmpbgroundopacitytxtbx.Focus(); return;
            }
            cmtext = cm_tmpbgroundopacitytxtbx.Text;
            
            foreach (char cmtmpchr in cmtext)
            {
                if (!(Char.IsDigit(cmtmpchr)))
                {
                    cm_tmpbgroundopacitytxtbx.Undo(); cm_tmpbgroundopacitytxtbx.Focus(); return;
                }
            }
            if (int.Parse(cmtext.Trim()) < 0 || int.Parse(cmtext.Trim()) > 100)
            {
                cm_tmpbgroundopacitytxtbx.Undo(); cm_tmpbgroundopacitytxtbx.Focus();
            }
        }
        private void cm_load_clock() { 
        
        
        }
        //--set default clock
        private void cm_setdefaults() { 
                    //stop clock
                    cm_clock_stop();
                    cm_tmptitletxtbx.Text = "";
                    cm_tmpbrandtxtbx.Text = "";
                    cm_tmpbrandtxtbx.FontSize = 12;
                    cm_tmpbrandtxtbx.FontFamily = this.FontFamily;
                    cm_tmpbrandtxtbx.Foreground = Brushes.Black;
                    cm_tmpbrandtxtbx.FontWeight = FontWeights.Bold;
                    cm_tmpeventnametxtbx.Text = "";
                    cm_tmpeventnametxtbx.FontSize = 12;
                    cm_tmpeventnametxtbx.FontFamily = this.FontFamily;
                    cm_tmpeventnametxtbx.Foreground = Brushes.Black;
                    cm_tmpeventnametxtbx.FontWeight = FontWeights.Bold;
                    cm_tmpeventcolortxtbx.Text = "";
                    cm_tmpeventcolortxtbx.FontSize = 12;
                    cm_tmpeventcolortxtbx.FontFamily = this.FontFamily;
                    cm_tmpeventcolortxtbx.Foreground = Brushes.Black;
                    cm_tmpeventcolortxtbx.FontWeight = FontWeights.Bold;
                    cm_tmpeventdatetxtbx.Text = "";
                    cm_tmpeventdatetxtbx.FontSize = 12;
                    cm_tmpeventdatetxtbx.FontFamily = this.FontFamily;
                    cm_tmpeventdatetxtbx.Foreground = Brushes.Black;
                    cm_tmpeventdatetxtbx.FontWeight = FontWeights.Bold;
                    cm_tmpeventtimetxtbx.Text = "";
                    cm_tmpeventtimetxtbx.FontSize = 12;
                    cm_tmpeventtimetxtbx.FontFamily = this.FontFamily;
                    cm_tmpeventtimetxtbx.Foreground = Brushes.Black;
                    cm_tmpeventtimetxtbx.FontWeight = FontWeights.Bold;
                    cm_eventdatepiker.SelectedDate = DateTime.Now;
                    cm_tmpcolorstxtbx.FontSize = 12;
                    cm_tmpcolorstxtbx.FontFamily = this.FontFamily;
                    cm_tmpcolorstxtbx.Foreground = Brushes.Black;
                    cm_tmpcolorstxtbx.FontWeight = FontWeights.Bold;
                    cm_tmphrcolortxtbx.Foreground = Brushes.Black;
                    cm_tmphrcolortxtbx.FontSize = 12;
                    cm_tmphrcolortxtbx.FontFamily = this.FontFamily;
                    cm_tmphrcolortxtbx.FontWeight = FontWeights.Bold;
                    cm_hrcolorlbl.Foreground = Brushes.Black;
                    cm_hrcolorlbl.FontSize = 12;
                    cm_hrcolorlbl.FontFamily = this.FontFamily;
                    cm_hrcolorlbl.FontWeight = FontWeights.Bold;
                    cm_hrscolorbtn.Foreground = Brushes.Black;
            
                    cm_hrscolorbtn.FontSize = 12;
                    cm_hrscolorbtn.FontFamily = this.FontFamily;
                    cm_hrscolorbtn.FontWeight = FontWeights.Bold;
                    cm_tmpminscolortxtbx.Foreground = Brushes.Black;
                    cm_tmpminscolortxtbx.FontSize = 12;
                    cm_tmpminscolortxtbx.FontFamily = this.FontFamily;
                    cm_tmpminscolortxtbx.FontWeight = FontWeights.Bold;
                    cm_minscolorlbl.Foreground = Brushes.Black;
                    cm_minscolorlbl.FontSize = 12;
                    cm_minscolorbtn.FontFamily = this.FontFamily;
                    cm_minscolorlbl.FontWeight = FontWeights.Bold;
                    cm_minscolorbtn.FontWeight = FontWeights.Bold;
                    cm_tmpsecscolortxtbx.Foreground = Brushes.Black;
                    cm_tmpsecscolortxtbx.FontSize = 12;
                    cm_tmpsecscolortxtbx.FontFamily = this.FontFamily;
                    cm_tmpsecscolortxtbx.FontWeight = FontWeights.Bold;
                    cm_secscolorlbl.Foreground = Brushes.Black;
                    cm_secscolorlbl.FontSize = 12;
                    cm_secscolorlbl.FontFamily = this.FontFamily;
                    cm_secscolorbtn.Foreground = Brushes.Black;
                    cm_secscolorlbl.FontWeight = FontWeights.Bold;
                    cm_secscolorbtn.FontWeight = FontWeights.Bold;
                    cm_tmpnumcolortxtbx.Foreground = Brushes.Black;
                    cm_tmpnumcolortxtbx.FontSize = 12;
                    cm_tmpnumcolortxtbx.FontFamily = this.FontFamily;
                    cm_tmpnumcolortxtbx.FontWeight = FontWeights.Bold;
                    cm_numcolorlbl.Foreground = Brushes.Black;
                    cm_numcolorlbl.FontSize = 12;
                    cm_numcolorlbl.FontFamily = this.FontFamily;
                    cm_numcolorbtn.Foreground = Brushes.Black;
                    cm_numcolorlbl.FontWeight = FontWeights.Bold;
                    cm_numcolorbtn.FontWeight = FontWeights.Bold;
                    cm_tmpcclfacecolortxtbx.FontSize = 12;
                    cm_tmpcclfacecolortxtbx.FontFamily = this.FontFamily;
                    cm_tmpcclfacecolortxtbx.Foreground = Brushes.Black;
                    cm_tmpcclfacecolortxtbx.FontWeight = FontWeights.Bold;
                    cm_cclfacecolorlbl.Foreground = Brushes.Black;
                    cm_cclfacecolorlbl.FontSize = 12;
                    cm_cclfacecolorlbl.FontFamily = this.FontFamily;
                    cm_cclfacecolorlbl.FontWeight = FontWeights.Bold;
                    cm_tmpcclrwndcolortxtbx.FontSize = 12;
                    cm_tmpcclrwndcolortxtbx.FontFamily = this.FontFamily;
                    cm_tmpcclrwndcolortxtbx.Foreground = Brushes.Black;
                    cm_tmpcclrwndcolortxtbx.FontWeight = FontWeights.Bold;
                    cm_cclrwndcolorlbl.Foreground = Brushes.Black;
                    cm_cclrwndcolorlbl.FontSize = 12;
                    cm_cclrwndcolorlbl.FontFamily = this.FontFamily;
                    cm_cclrwndcolorlbl.FontWeight = FontWeights.Bold;
                    cm_tmpbackgroundtxtbx.Text = "";
                    cm_tmpbackgroundtxtbx.FontSize = 10;
                    cm_tmpbackgroundtxtbx.FontFamily = this.FontFamily;
                    cm_tmpbackgroundtxtbx.Foreground = Brushes.Black;
                    cm_tmpbackgroundtxtbx.FontWeight = FontWeights.Bold;
                    cm_tmpbgroundopacitytxtbx.Text = "30";
                    cm_tmpbgroundopacitytxtbx.FontSize = 10;
                    cm_tmpbgroundopacitytxtbx.FontFamily = this.FontFamily;
                    cm_tmpbgroundopacitytxtbx.Foreground = Brushes.Black;
                    cm_tmpbgroundopacitytxtbx.FontWeight = FontWeights.Bold;

                    cm_tmpbgroundopacitytxtbx.Text = "";
                    cm_tmpstaytop.IsChecked = false;
                    cm_tmpimagechk.IsChecked = false;
        
        }
        /// <summary>
        /// Restores the default settings in both the applied and the dialog boxes, writes them to
        /// the settings file, and restarts the clock. The applied colours end black, except the
        /// face fill, which is white.
        /// </summary>
        private void cm_bichronizerreset()
        {
            //stop clock
            cm_clock_stop();
            cm_setdefaults();

            //set default
            this.Title = cm_acttitletxtbx.Text = cm_tmptitletxtbx.Text = "bichronizer";
            //event name colors
            cm_acteventnametxtbx.Text = cm_tmpeventnametxtbx.Text = "NEW YEAR " + DateTime.Now.AddYears(1).Year.ToString();
            cm_acteventnametxtbx.Foreground = Brushes.Black;cm_tmpeventnametxtbx.Foreground = Brushes.Black;
            cm_acteventnametxtbx.FontSize = 14;cm_tmpeventnametxtbx.FontSize = 14;
            
            // Environment.UserName, the account name of the logged-on user, becomes the brand
            // text.
            cm_actbrandtxtbx.Text = cm_tmpbrandtxtbx.Text = Environment.UserName;

            //date and time
            cm_tmpeventdatetxtbx.Text = DateTime.Now.AddYears(1).Year.ToString() + "/01/01";
            // Sets the picker to the same new-year date as the dialog text.
            cm_eventdatepiker.SelectedDate = DateTime.Parse(cm_tmpeventdatetxtbx.Text.Trim());
            cm_tmpeventtimetxtbx.Text = cm_acteventtimetxtbx.Text = "00:00:00";

            cm_actstaytop.IsThreeState = false;cm_actstaytop.IsChecked = false;cm_tmpstaytop.IsThreeState = false;cm_tmpstaytop.IsChecked = false;
            cm_actimagechk.IsThreeState = false;cm_actimagechk.IsChecked = false;cm_tmpimagechk.IsThreeState = false;cm_tmpimagechk.IsChecked = false;
            cm_actbackgroundtxtbx.Text = cm_tmpbackgroundtxtbx.Text = "d:\\temp\\chrysanthemum.jpg";
            // Opacity defaults to 30 percent. The image option is off, so no picture is loaded.
            cm_actbgroundopacitytxtbx.Text = cm_tmpbgroundopacitytxtbx.Text = "30";
            cm_actbackgroundtxtbx.Text = " ";
            cm_acteventdatetxtbx.Text = DateTime.Now.AddYears(1).Year.ToString() + "/01/01";
            // Replaces the "/01/01" text just above with 1 January of next year. ToShortDateString
            // uses the current culture, and that is the form DateTime.Parse reads back.
            cm_acteventdatetxtbx.Text=new DateTime(DateTime.Now.Year + 1, 1, 1).ToShortDateString();
            cm_acteventtimetxtbx.Text = "00:00:00";
            cm_acteventnametxtbx.Text = "NEW YEAR "+DateTime.Now.AddYears(1).Year.ToString();
            cm_acteventnametxtbx.FontFamily = this.FontFamily;
            cm_acteventnametxtbx.FontSize = 12;
            cm_acteventnametxtbx.Foreground=Brushes.Black;
            cm_actimagechk.IsChecked = false;
            cm_actstaytop.IsChecked = false;
            cm_acttitletxtbx.Text = "bichronizer";
            cm_actbrandtxtbx.Text = Environment.UserName;
            cm_actbrandtxtbx.FontFamily = this.FontFamily;
            cm_actbrandtxtbx.FontSize = 12;
            cm_actbrandtxtbx.Foreground=Brushes.Black;
            // Applied colours: the numbers and all three hands are black, the face fill is white
            // and the face outline is black.
            cm_actnumcolortxtbx.Foreground = Brushes.Black;
            cm_acthrcolortxtbx.Foreground = Brushes.Black;
            cm_actminscolortxtbx.Foreground = Brushes.Black;
            cm_actsecscolortxtbx.Foreground = Brushes.Black;
            cm_actcclfacecolortxtbx.Foreground = Brushes.White;
            cm_cclfacecolorbtn.Foreground = Brushes.Black;
            cm_actcclrwndcolortxtbx.Foreground = Brushes.Black;
            // Writes the defaults so that the next start reads them back instead of resetting
            // again.
            cm_savecreatefile();
            // Hides the dialog, shows the clock and restarts the animation chain.
            cm_bichronizersetup_end();
        }

        /// <summary>
        /// Loads the dialog from the applied boxes. Texts, fonts and colours go onto the cm_tmp
        /// boxes and the preview labels and buttons, along with the checkboxes and the picker date
        /// parsed from the applied date text. The clock is stopped first and stays stopped until
        /// Save or Cancel calls cm_bichronizersetup_end.
        /// </summary>
        private void cm_bichronizersetup()
        {
            //stop clock
            cm_clock_stop();
            cm_tmptitletxtbx.Text = cm_acttitletxtbx.Text;
            cm_tmpbrandtxtbx.Text = cm_actbrandtxtbx.Text;
            cm_tmpbrandtxtbx.FontSize = cm_actbrandtxtbx.FontSize;
            cm_tmpbrandtxtbx.FontFamily = cm_actbrandtxtbx.FontFamily;
            cm_tmpbrandtxtbx.Foreground = cm_actbrandtxtbx.Foreground;
            cm_tmpeventnametxtbx.Text = cm_acteventnametxtbx.Text;
            cm_tmpeventnametxtbx.FontSize = cm_acteventnametxtbx.FontSize;
            cm_tmpeventnametxtbx.FontFamily = cm_acteventnametxtbx.FontFamily;
            cm_tmpeventnametxtbx.Foreground = cm_acteventnametxtbx.Foreground;
            cm_tmpeventcolortxtbx.Text = cm_acteventcolortxtbx.Text;
            cm_tmpeventdatetxtbx.Text = cm_acteventdatetxtbx.Text;
            cm_tmpeventtimetxtbx.Text = cm_acteventtimetxtbx.Text;
            // After the clock has run, the applied date text is in the long form, so this parse
            // depends on DateTime.Parse reading the current culture's long date.
            cm_eventdatepiker.SelectedDate = DateTime.Parse(cm_tmpeventdatetxtbx.Text.Trim());
            cm_tmpeventtimetxtbx.Text = cm_acteventtimetxtbx.Text;
            cm_tmpcolorstxtbx.Text = cm_actcolorstxtbx.Text;
            cm_tmphrcolortxtbx.Text = cm_acthrcolortxtbx.Text;
            cm_tmphrcolortxtbx.Foreground = cm_acthrcolortxtbx.Foreground;
            // The preview label and button take the same colour as the pending box, so the dialog
            // opens showing the current colours.
            cm_hrcolorlbl.Foreground = cm_acthrcolortxtbx.Foreground;
            cm_hrscolorbtn.Foreground = cm_acthrcolortxtbx.Foreground;
            cm_tmpminscolortxtbx.Text = cm_actminscolortxtbx.Text;
            cm_tmpminscolortxtbx.Foreground = cm_actminscolortxtbx.Foreground;
            cm_minscolorlbl.Foreground = cm_actminscolortxtbx.Foreground;
            cm_minscolorbtn.Foreground = cm_actminscolortxtbx.Foreground;
            cm_tmpsecscolortxtbx.Text = cm_actsecscolortxtbx.Text;
            cm_tmpsecscolortxtbx.Foreground = cm_actsecscolortxtbx.Foreground;
            cm_secscolorlbl.Foreground = cm_actsecscolortxtbx.Foreground;
            cm_secscolorbtn.Foreground = cm_actsecscolortxtbx.Foreground;
            cm_tmpnumcolortxtbx.Text = cm_actnumcolortxtbx.Text;
            cm_tmpnumcolortxtbx.Foreground = cm_actnumcolortxtbx.Foreground;
            cm_numcolorlbl.Foreground = cm_actnumcolortxtbx.Foreground;
            cm_numcolorbtn.Foreground = cm_actnumcolortxtbx.Foreground;
            cm_tmpcclfacecolortxtbx.Text = cm_actcclfacecolortxtbx.Text;
            cm_tmpcclfacecolortxtbx.Foreground = cm_actcclfacecolortxtbx.Foreground;
            cm_cclfacecolorlbl.Foreground = cm_actcclfacecolortxtbx.Foreground;
            cm_cclfacecolorbtn.Foreground = cm_actcclfacecolortxtbx.Foreground;
            cm_tmpcclrwndcolortxtbx.Text = cm_actcclrwndcolortxtbx.Text;
            cm_tmpcclrwndcolortxtbx.Foreground = cm_actcclrwndcolortxtbx.Foreground;
            cm_cclrwndcolorlbl.Foreground = cm_actcclrwndcolortxtbx.Foreground;
            cm_cclrwndcolorbtn.Foreground = cm_actcclrwndcolortxtbx.Foreground;
            cm_tmpbackgroundtxtbx.Text = cm_actbackgroundtxtbx.Text;
            cm_tmpbgroundopacitytxtbx.Text = cm_actbgroundopacitytxtbx.Text;
            // The checkbox states copy across, so the dialog reopens showing the applied choices.
            cm_tmpstaytop.IsChecked = cm_actstaytop.IsChecked;
            cm_tmpimagechk.IsChecked = cm_actimagechk.IsChecked;
            // Blocks here while the dialog is open.
            cmsetup_win.ShowDialog();
        }
        /// <summary>
        /// The shared exit path for Save, Cancel and reset: it hides the dialog, shows the clock
        /// and restarts it.
        /// </summary>
        private void cm_bichronizersetup_end() {
            cmsetup_win.Hide();
            this.Show();
            //restart clock
            cm_clock_restart();


        }
        private void cm_setupbtn_Click(object sender, RoutedEventArgs e)
        {
            cm_bichronizersetup();
        }

        /// <summary>
        /// Asks first, and only OK stops the clock and resets. Cancelling leaves everything running
        /// as before.
        /// </summary>
        private void cm_resetbtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult cmquery = MessageBoxResult.None;
            cmquery = MessageBox.Show("All your bichronizer personalised information will be reset,\n OK to Continue?", "Bichronizer: Reset Warning", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
            if (cmquery == MessageBoxResult.OK)
            {//reset
                cm_clock_stop();
                cm_bichronizerreset();
            }
            //done reset
        }
        /// <summary>
        /// Commits the dialog. Each cm_tmp value and style is copied to its cm_act partner, and the
        /// event date is taken from the picker in short date form. The settings file is written and
        /// the clock restarted, and the next completion of the numeral storyboard applies the new
        /// values to the face.
        /// </summary>
        private void cm_savebtn_Click(object sender, RoutedEventArgs e)
        {
            cm_acttitletxtbx.Text = cm_tmptitletxtbx.Text;
            cm_actbrandtxtbx.Text = cm_tmpbrandtxtbx.Text;
            cm_actbrandtxtbx.Foreground = cm_tmpbrandtxtbx.Foreground;
            cm_actbrandtxtbx.FontSize = cm_tmpbrandtxtbx.FontSize;
            cm_actbrandtxtbx.FontFamily = cm_tmpbrandtxtbx.FontFamily;
            cm_acteventnametxtbx.Text = cm_tmpeventnametxtbx.Text;
            cm_acteventnametxtbx.FontSize = cm_tmpeventnametxtbx.FontSize;
            cm_acteventnametxtbx.FontFamily = cm_tmpeventnametxtbx.FontFamily;
            cm_acteventnametxtbx.Foreground = cm_tmpeventnametxtbx.Foreground;
            cm_acteventcolortxtbx.Text = cm_tmpeventcolortxtbx.Text;
            DateTime cm_showpockerdate=new DateTime();
            // The picker is seeded with a date in setup and defaults. Clearing it leaves it null,
            // and then the active event date is kept.
            cm_showpockerdate = cm_eventdatepiker.SelectedDate ?? DateTime.Parse(cm_acteventdatetxtbx.Text.Trim());
            // Short date in the current culture, a form that DateTime.Parse reads back on each
            // frame.
            cm_tmpeventdatetxtbx.Text = cm_showpockerdate.ToShortDateString();
            // The applied date takes the same short-date text.
            cm_acteventdatetxtbx.Text = cm_tmpeventdatetxtbx.Text;
            cm_acteventtimetxtbx.Text=cm_tmpeventtimetxtbx.Text;

            cm_acteventtimetxtbx.Text = cm_tmpeventtimetxtbx.Text;
            cm_actcolorstxtbx.Text = cm_tmpcolorstxtbx.Text;
            cm_acthrcolortxtbx.Text = cm_tmphrcolortxtbx.Text;
            cm_acthrcolortxtbx.Foreground = cm_tmphrcolortxtbx.Foreground;
            cm_actminscolortxtbx.Text = cm_tmpminscolortxtbx.Text;
            cm_actminscolortxtbx.Foreground = cm_tmpminscolortxtbx.Foreground;
            cm_actsecscolortxtbx.Text = cm_tmpsecscolortxtbx.Text;
            cm_actsecscolortxtbx.Foreground = cm_tmpsecscolortxtbx.Foreground;
            cm_actnumcolortxtbx.Text = cm_tmpnumcolortxtbx.Text;
            cm_actnumcolortxtbx.Foreground = cm_tmpnumcolortxtbx.Foreground;
            cm_actcclfacecolortxtbx.Text = cm_tmpcclfacecolortxtbx.Text;
            cm_actcclfacecolortxtbx.Foreground = cm_tmpcclfacecolortxtbx.Foreground;
            cm_actcclrwndcolortxtbx.Text = cm_tmpcclrwndcolortxtbx.Text;
            cm_actcclrwndcolortxtbx.Foreground = cm_tmpcclrwndcolortxtbx.Foreground;
            cm_actbgroundopacitytxtbx.Text = cm_tmpbgroundopacitytxtbx.Text;
            cm_actbackgroundtxtbx.Text = cm_tmpbackgroundtxtbx.Text;
            // The checkbox states go across here; Topmost and the background picture take effect
            // when the clock restarts.
            cm_actstaytop.IsChecked = cm_tmpstaytop.IsChecked;
            cm_actimagechk.IsChecked = cm_tmpimagechk.IsChecked;
            cm_savecreatefile();//save information
            cm_bichronizersetup_end();//close personalization wondow
        }

        private void cm_cancelbtn_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is copied, so the applied settings stay as they were and the clock restarts
            // unchanged.
            cm_bichronizersetup_end();//close personalization wondow
        }

        /// <summary>
        /// Opens a colour dialog for the part named by the pressed button. The starting colour
        /// comes from that part's pending brush. On OK, the new brush goes to the dialog box and,
        /// for the hands, numbers and face, to the preview label and button as well.
        /// </summary>
        private void cm_colorbtn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog cmclrdlg = new System.Windows.Forms.ColorDialog();
            System.Drawing.Color cmcolor = new System.Drawing.Color();
            System.Windows.Media.Brush cmbrush = Brushes.Black;
            // The Name decides which setting is edited. A button without one of these names starts
            // the dialog on black and changes nothing on OK.
            Button cmbtn = (Button)sender;
            cmbrush = Brushes.Black;
            if (cmbtn.Name == "cm_eventnmcolorbtn")
            {
                cmbrush = cm_tmpeventnametxtbx.Foreground;
            }
            if (cmbtn.Name == "cm_cclfacecolorbtn")
            {
                cmbrush = cm_tmpcclfacecolortxtbx.Foreground;
            }
            if (cmbtn.Name == "cm_cclrwndcolorbtn")
            {
                cmbrush = cm_tmpcclrwndcolortxtbx.Foreground;
            }
            if (cmbtn.Name == "cm_usercolorbtn")
            {
                cmbrush = cm_tmpbrandtxtbx.Foreground;
            }
            if (cmbtn.Name == "cm_hrscolorbtn")
            {
                cmbrush = cm_tmphrcolortxtbx.Foreground;
            }
            if (cmbtn.Name == "cm_minscolorbtn")
            {
                cmbrush = cm_tmpminscolortxtbx.Foreground;
            }
            if (cmbtn.Name == "cm_secscolorbtn")
            {
                cmbrush = cm_tmpsecscolortxtbx.Foreground;
            }
            if (cmbtn.Name == "cm_numcolorbtn")
            {
                cmbrush = cm_tmpnumcolortxtbx.Foreground;
            }
            // cmbrush2color matches only the shared predefined brushes, so a colour chosen
            // earlier, which is stored as a new brush, starts the dialog on black.
            cmcolor = cmbrush2color(cmbrush);
            cmclrdlg.Color = cmcolor;
            System.Windows.Forms.DialogResult cmresult = System.Windows.Forms.DialogResult.None;
            try
            {
                // The Windows Forms dialog blocks until the user closes it, and only OK changes
                // anything.
                cmresult = cmclrdlg.ShowDialog();
                if (cmresult == System.Windows.Forms.DialogResult.OK)
                {
                    cmcolor = cmclrdlg.Color;
                    // Converted to a new SolidColorBrush with the same alpha, red, green and blue.
                    cmbrush = cmcolor2brush(cmcolor);
                    if (cmbtn.Name == "cm_eventnmcolorbtn")
                    {
                        cm_tmpeventnametxtbx.Foreground = cmbrush;
                    }
                    if (cmbtn.Name == "cm_cclfacecolorbtn")
                    {
                        cm_tmpcclfacecolortxtbx.Foreground = cmbrush;
                        cm_cclfacecolorlbl.Foreground = cmbrush;
                        cm_cclfacecolorbtn.Foreground = cmbrush;
                    }
                    if (cmbtn.Name == "cm_cclrwndcolorbtn")
                    {
                        cm_tmpcclrwndcolortxtbx.Foreground = cmbrush;
                        cm_cclrwndcolorlbl.Foreground = cmbrush;
                        cm_cclrwndcolorbtn.Foreground = cmbrush;
                    }
                    if (cmbtn.Name == "cm_usercolorbtn")
                    {
                        cm_tmpbrandtxtbx.Foreground = cmbrush;
                    }
                    if (cmbtn.Name == "cm_hrscolorbtn")
                    {
                        cm_tmphrcolortxtbx.Foreground = cmbrush;
                        cm_hrcolorlbl.Foreground = cmbrush;
                        cm_hrscolorbtn.Foreground = cmbrush;
                    }
                    if (cmbtn.Name == "cm_minscolorbtn")
                    {
                        cm_tmpminscolortxtbx.Foreground = cmbrush;
                        cm_minscolorlbl.Foreground = cmbrush;
                        cm_minscolorbtn.Foreground = cmbrush;
                    }
                    if (cmbtn.Name == "cm_secscolorbtn")
                    {
                        cm_tmpsecscolortxtbx.Foreground = cmbrush;
                        cm_secscolorlbl.Foreground = cmbrush;
                        cm_secscolorbtn.Foreground = cmbrush;
                    }
                    if (cmbtn.Name == "cm_numcolorbtn")
                    {
                        cm_tmpnumcolortxtbx.Foreground = cmbrush;
                        cm_numcolorlbl.Foreground = cmbrush;
                        cm_numcolorbtn.Foreground = cmbrush;
                    }
                }
            }
            catch (System.Exception tx)
            {
                MessageBox.Show(tx.Message, "Bichronizer: Color Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Lets the user pick a picture. Only the dialog copy of the path changes, and Save later
        /// moves it into the applied box.
        /// </summary>
        private void cm_changebackground(object sender, System.EventArgs e)
        {
            string cmdefaultdir = "";
            Microsoft.Win32.OpenFileDialog cmfloadfile = new Microsoft.Win32.OpenFileDialog();
            cmdefaultdir = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // Falls back to the drive root when the pictures folder path comes back empty.
            if (cmdefaultdir.Length == 0)
            {
                cmdefaultdir = "c:\\";
            }
            cmfloadfile.InitialDirectory = cmdefaultdir;
            cmfloadfile.Filter = "Graphics |*.gif;*.jpg;*.jpeg;*.bmp;*.png;*.tif;*.ico";
            cmfloadfile.FilterIndex = 0;
            cmfloadfile.Multiselect = false;
            cmfloadfile.CheckFileExists = true;
            cmfloadfile.CheckPathExists = true;
            cmfloadfile.Title = "Bichronizer: select picture";
            try
            {
                // ShowDialog returns a nullable bool, and only true, a confirmed choice, stores
                // the path.
                bool? cmcheckresult = cmfloadfile.ShowDialog();
                if (cmcheckresult == true)
                {
                    cm_tmpbackgroundtxtbx.Text = cmfloadfile.FileName;
                }
            }
            catch (System.Exception n)
            {
                MessageBox.Show(n.Message, "Bichronizer: Picture Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Writes the applied settings to bichronizer.cwn in local application data, replacing the
        /// file. The file is 21 lines in a fixed order that cm_readfile reads back line by line, so
        /// adding, removing or reordering a line here needs the same change there.
        /// </summary>
        private void cm_savecreatefile()
        {
            try
            {
                string cmdefaultdir = "";
                string cmfullfilename = "bichronizer.cwn";
                cmdefaultdir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // An empty folder path falls back to a fixed temp folder, the same fallback
                // cm_readfile uses.
                if (cmdefaultdir.Length == 0)
                {
                    cmdefaultdir = "c:\\temp";
                }
                cmfullfilename = cmdefaultdir + "\\" + cmfullfilename;
                // A second argument of false overwrites the file instead of appending to it.
                System.IO.StreamWriter cmstreamtofile = new System.IO.StreamWriter(cmfullfilename, false);
                //writing files
                cmstreamtofile.WriteLine(cm_actbgroundopacitytxtbx.Text);
                cmstreamtofile.WriteLine(cm_actbackgroundtxtbx.Text);
                cmstreamtofile.WriteLine(cm_acteventdatetxtbx.Text);
                cmstreamtofile.WriteLine(cm_acteventtimetxtbx.Text);
                cmstreamtofile.WriteLine(cm_acteventnametxtbx.Text);
                // FontFamily.Source is the family name, which cm_readfile matches against the
                // installed families.
                cmstreamtofile.WriteLine(cm_acteventnametxtbx.FontFamily.Source);
                cmstreamtofile.WriteLine(cm_acteventnametxtbx.FontSize.ToString());
                // A SolidColorBrush's ToString gives #AARRGGBB, the form cm_readfile parses;
                // opaque black, for example, writes #FF000000.
                cmstreamtofile.WriteLine(cm_acteventnametxtbx.Foreground.ToString());
                // IsChecked is a nullable bool, and true writes True, the exact text cm_readfile
                // compares against.
                cmstreamtofile.WriteLine(cm_actimagechk.IsChecked.ToString());
                cmstreamtofile.WriteLine(cm_actstaytop.IsChecked.ToString());
                cmstreamtofile.WriteLine(cm_acttitletxtbx.Text);
                cmstreamtofile.WriteLine(cm_actbrandtxtbx.Text);
                cmstreamtofile.WriteLine(cm_actbrandtxtbx.FontFamily.Source);
                cmstreamtofile.WriteLine(cm_actbrandtxtbx.FontSize.ToString());
                cmstreamtofile.WriteLine(cm_actbrandtxtbx.Foreground.ToString());
                cmstreamtofile.WriteLine(cm_actnumcolortxtbx.Foreground.ToString());
                cmstreamtofile.WriteLine(cm_acthrcolortxtbx.Foreground.ToString());
                cmstreamtofile.WriteLine(cm_actminscolortxtbx.Foreground.ToString());
                cmstreamtofile.WriteLine(cm_actsecscolortxtbx.Foreground.ToString());
                cmstreamtofile.WriteLine(cm_actcclfacecolortxtbx.Foreground.ToString());
                cmstreamtofile.WriteLine(cm_actcclrwndcolortxtbx.Foreground.ToString());
                cmstreamtofile.Close();
            }
            catch (System.Exception tx)
            {
                MessageBox.Show(tx.Message, "Bichronizer: Write Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Reads the 21 settings lines in the order cm_savecreatefile writes them, assigning each
        /// to its applied box as it goes. A missing file leads to a reset. Any other failure shows
        /// a message and keeps the values read before it, leaving the rest as they were.
        /// </summary>
        private void cm_readfile()
        {
            string cmdefaultdir = "";
            string cmfullfilename = "bichronizer.cwn";
            string cmfileline = "";
            int cmred = 0, cmblue = 0, cmgreen = 0, cmalpha = 0;
            cmdefaultdir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (cmdefaultdir.Length == 0)
            {
                cmdefaultdir = "c:\\temp";
            }
            cmfullfilename = cmdefaultdir + "\\" + cmfullfilename;
            System.Drawing.Color cmcolor = System.Drawing.Color.AliceBlue;
            System.IO.StreamReader cmstreamfromfile = null;
                   try
                   {//reading configuration files
                       // Opening a file that does not exist throws, and the handler below then
                       // finds the file missing and resets.
                       cmstreamfromfile = new System.IO.StreamReader(cmfullfilename);
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_actbgroundopacitytxtbx.Text = cmfileline;
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_actbackgroundtxtbx.Text = cmfileline;
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_acteventdatetxtbx.Text = cmfileline;
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_acteventtimetxtbx.Text = cmfileline;
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_acteventnametxtbx.Text = cmfileline;
                       cmfileline = cmstreamfromfile.ReadLine();
                       // Sets the family only when an installed family matches the saved name,
                       // ignoring case and surrounding spaces; otherwise the box keeps its current
                       // font.
                       foreach (System.Windows.Media.FontFamily font in Fonts.SystemFontFamilies)
                       {
                           if (font.Source.ToUpper().Trim() == cmfileline.ToUpper().Trim())
                           {
                               cm_acteventnametxtbx.FontFamily = font;
                           }
                       }
                       cmfileline = cmstreamfromfile.ReadLine();
                       // double.Parse uses the current culture, as did the ToString that wrote the
                       // value.
                       cm_acteventnametxtbx.FontSize = double.Parse(cmfileline);
                       cmfileline = cmstreamfromfile.ReadLine();
                       // Drops the leading '#'. The four pairs are then alpha, red, green, blue in
                       // that order.
                       cmfileline = cmfileline.Substring(1);
                       // Each pair is parsed as hexadecimal, so FF gives 255.
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       // FromArgb takes alpha first, the same order as the file.
                       // "#FF102030" gives A=FF, R=10, G=20, B=30, the same brush that was saved.
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_acteventnametxtbx.Foreground = cmcolor2brush(cmcolor);
                       cmfileline = cmstreamfromfile.ReadLine();
                       // Only the exact text True checks the box; anything else, including an
                       // empty line, unchecks it.
                       if (cmfileline == "True")
                       {
                           cm_actimagechk.IsChecked = true;
                       }
                       else
                       {
                           cm_actimagechk.IsChecked = false;
                       }
                       cmfileline = cmstreamfromfile.ReadLine();
                       if (cmfileline == "True")
                       {
                           cm_actstaytop.IsChecked = true;
                       }
                       else
                       {
                           cm_actstaytop.IsChecked = false;
                       }
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_acttitletxtbx.Text = cmfileline;
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_actbrandtxtbx.Text = cmfileline;
                       cmfileline = cmstreamfromfile.ReadLine();
                       foreach (System.Windows.Media.FontFamily font in Fonts.SystemFontFamilies)
                       {
                           if (font.Source.ToUpper().Trim() == cmfileline.ToUpper().Trim())
                           {
                               cm_actbrandtxtbx.FontFamily = font;
                           }
                       }
                       cmfileline = cmstreamfromfile.ReadLine();
                       cm_actbrandtxtbx.FontSize = double.Parse(cmfileline);
                       cmfileline = cmstreamfromfile.ReadLine();
                       // Brand colour, in the same #AARRGGBB form as the event colour.
                       cmfileline = cmfileline.Substring(1);
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_actbrandtxtbx.Foreground = cmcolor2brush(cmcolor);
                       // The remaining six colours follow in save order: numbers, hour hand,
                       // minute hand, second hand, face fill and face outline.
                       cmfileline = cmstreamfromfile.ReadLine();
                       cmfileline = cmfileline.Substring(1);
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_actnumcolortxtbx.Foreground = cmcolor2brush(cmcolor);
                       cmfileline = cmstreamfromfile.ReadLine();
                       cmfileline = cmfileline.Substring(1);
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_acthrcolortxtbx.Foreground = cmcolor2brush(cmcolor);
                       cmfileline = cmstreamfromfile.ReadLine();
                       cmfileline = cmfileline.Substring(1);
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_actminscolortxtbx.Foreground = cmcolor2brush(cmcolor);
                       cmfileline = cmstreamfromfile.ReadLine();
                       cmfileline = cmfileline.Substring(1);
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_actsecscolortxtbx.Foreground = cmcolor2brush(cmcolor);
                       cmfileline = cmstreamfromfile.ReadLine();
                       cmfileline = cmfileline.Substring(1);
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_actcclfacecolortxtbx.Foreground = cmcolor2brush(cmcolor);
                       cmfileline = cmstreamfromfile.ReadLine();
                       cmfileline = cmfileline.Substring(1);
                       cmalpha = int.Parse(cmfileline.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                       cmred = int.Parse(cmfileline.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                       cmgreen = int.Parse(cmfileline.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                       cmblue = int.Parse(cmfileline.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                       cmcolor = System.Drawing.Color.FromArgb(cmalpha, cmred, cmgreen, cmblue);
                       cm_actcclrwndcolortxtbx.Foreground = cmcolor2brush(cmcolor);
                       cmstreamfromfile.Close();
                   }
                   catch (System.Exception tx)
                   {
                       // On a short file ReadLine returns null, and the next Trim, Substring or
                       // Parse on it throws. Because the file exists, that case lands in the
                       // warning branch.
                       if (!System.IO.File.Exists(cmfullfilename))
                       {
                           // Reset fills in defaults, writes a fresh file and restarts the clock,
                           // so the next start finds the file.
                           cm_bichronizerreset();
                       }
                       else
                       {
                           MessageBox.Show(tx.Message, "Bichronizer: Read Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                       }
                   }
                   finally
                   {
                       // A short or unparsable file ends the try before its Close, so the file
                       // is released here too, and a later Save can overwrite it.
                       if (cmstreamfromfile != null)
                       {
                           cmstreamfromfile.Close();
                       }
                   }
        }
        private void cmsetup_win_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Integration.WindowsFormsHost cmwfh = new System.Windows.Forms.Integration.WindowsFormsHost();

            System.Windows.Forms.ColorDialog cmclrdlg = new System.Windows.Forms.ColorDialog();
        }

        /// <summary>
        /// Converts a System.Drawing colour to a new WPF SolidColorBrush with the same four
        /// channels. On failure it shows a message and returns black.
        /// </summary>
        private System.Windows.Media.Brush cmcolor2brush(System.Drawing.Color cmcolor)
        {
            System.Windows.Media.Brush cmbrushname = Brushes.Black;
            try
            {
                cmbrushname = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(cmcolor.A, cmcolor.R, cmcolor.G, cmcolor.B));
            }
            catch (System.Exception tx)
            {
                MessageBox.Show(tx.Message, "Bichronizer: Color Conversion Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return cmbrushname;
        }

        /// <summary>
        /// Maps a brush back to a System.Drawing colour by comparing it by reference with each
        /// predefined Brushes member. Any other brush, such as one built by cmcolor2brush or read
        /// from the file, yields black. The checks run in sequence without stopping, so the last
        /// match wins.
        /// </summary>
        private System.Drawing.Color cmbrush2color(System.Windows.Media.Brush cmbrush)
        {
            System.Drawing.Color cmcolorname = new System.Drawing.Color();
            cmcolorname = System.Drawing.Color.Black;
            try
            {
            if (cmbrush == Brushes.AliceBlue)
            {
                cmcolorname = System.Drawing.Color.AliceBlue;
            }
            if (cmbrush == Brushes.AntiqueWhite)
            {
                cmcolorname = System.Drawing.Color.AntiqueWhite;
            }
            if (cmbrush == Brushes.Aqua)
            {
                cmcolorname = System.Drawing.Color.Aqua;
            }
            if (cmbrush == Brushes.AliceBlue)
            {
                cmcolorname = System.Drawing.Color.AliceBlue;
            }
            if (cmbrush == Brushes.AntiqueWhite)
            {
                cmcolorname = System.Drawing.Color.AntiqueWhite;
            }
            if (cmbrush == Brushes.Aqua)
            {
                cmcolorname = System.Drawing.Color.Aqua;
            }
            if (cmbrush == Brushes.Aquamarine)
            {
                cmcolorname = System.Drawing.Color.Aquamarine;
            }
            if (cmbrush == Brushes.Azure)
            {
                cmcolorname = System.Drawing.Color.Azure;
            }
            if (cmbrush == Brushes.Beige)
            {
                cmcolorname = System.Drawing.Color.Beige;
            }
            if (cmbrush == Brushes.Bisque)
            {
                cmcolorname = System.Drawing.Color.Bisque;
            }
            if (cmbrush == Brushes.Black)
            {
                cmcolorname = System.Drawing.Color.Black;
            }
            if (cmbrush == Brushes.BlanchedAlmond)
            {
                cmcolorname = System.Drawing.Color.BlanchedAlmond;
            }
            if (cmbrush == Brushes.Blue)
            {
                cmcolorname = System.Drawing.Color.Blue;
            }
            if (cmbrush == Brushes.BlueViolet)
            {
                cmcolorname = System.Drawing.Color.BlueViolet;
            }
            if (cmbrush == Brushes.Brown)
            {
                cmcolorname = System.Drawing.Color.Brown;
            }
            if (cmbrush == Brushes.BurlyWood)
            {
                cmcolorname = System.Drawing.Color.BurlyWood;
            }
            if (cmbrush == Brushes.CadetBlue)
            {
                cmcolorname = System.Drawing.Color.CadetBlue;
            }
            if (cmbrush == Brushes.Chartreuse)
            {
                cmcolorname = System.Drawing.Color.Chartreuse;
            }
            if (cmbrush == Brushes.Chocolate)
            {
                cmcolorname = System.Drawing.Color.Chocolate;
            }
            if (cmbrush == Brushes.Coral)
            {
                cmcolorname = System.Drawing.Color.Coral;
            }
            if (cmbrush == Brushes.CornflowerBlue)
            {
                cmcolorname = System.Drawing.Color.CornflowerBlue;
            }
            if (cmbrush == Brushes.Cornsilk)
            {
                cmcolorname = System.Drawing.Color.Cornsilk;
            }
            if (cmbrush == Brushes.Crimson)
            {
                cmcolorname = System.Drawing.Color.Crimson;
            }
            if (cmbrush == Brushes.Cyan)
            {
                cmcolorname = System.Drawing.Color.Cyan;
            }
            if (cmbrush == Brushes.DarkBlue)
            {
                cmcolorname = System.Drawing.Color.DarkBlue;
            }
            if (cmbrush == Brushes.DarkCyan)
            {
                cmcolorname = System.Drawing.Color.DarkCyan;
            }
            if (cmbrush == Brushes.DarkGoldenrod)
            {
                cmcolorname = System.Drawing.Color.DarkGoldenrod;
            }
            if (cmbrush == Brushes.DarkGray)
            {
                cmcolorname = System.Drawing.Color.DarkGray;
            }
            if (cmbrush == Brushes.DarkGreen)
            {
                cmcolorname = System.Drawing.Color.DarkGreen;
            }
            if (cmbrush == Brushes.DarkKhaki)
            {
                cmcolorname = System.Drawing.Color.DarkKhaki;
            }
            if (cmbrush == Brushes.DarkMagenta)
            {
                cmcolorname = System.Drawing.Color.DarkMagenta;
            }
            if (cmbrush == Brushes.DarkOliveGreen)
            {
                cmcolorname = System.Drawing.Color.DarkOliveGreen;
            }
            if (cmbrush == Brushes.DarkOrange)
            {
                cmcolorname = System.Drawing.Color.DarkOrange;
            }
            if (cmbrush == Brushes.DarkOrchid)
            {
                cmcolorname = System.Drawing.Color.DarkOrchid;
            }
            if (cmbrush == Brushes.DarkRed)
            {
                cmcolorname = System.Drawing.Color.DarkRed;
            }
            if (cmbrush == Brushes.DarkSalmon)
            {
                cmcolorname = System.Drawing.Color.DarkSalmon;
            }
            if (cmbrush == Brushes.DarkSeaGreen)
            {
                cmcolorname = System.Drawing.Color.DarkSeaGreen;
            }
            if (cmbrush == Brushes.DarkSlateBlue)
            {
                cmcolorname = System.Drawing.Color.DarkSlateBlue;
            }
            if (cmbrush == Brushes.DarkSlateGray)
            {
                cmcolorname = System.Drawing.Color.DarkSlateGray;
            }
            if (cmbrush == Brushes.DarkTurquoise)
            {
                cmcolorname = System.Drawing.Color.DarkTurquoise;
            }
            if (cmbrush == Brushes.DarkViolet)
            {
                cmcolorname = System.Drawing.Color.DarkViolet;
            }
            if (cmbrush == Brushes.DeepPink)
            {
                cmcolorname = System.Drawing.Color.DeepPink;
            }
            if (cmbrush == Brushes.DeepSkyBlue)
            {
                cmcolorname = System.Drawing.Color.DeepSkyBlue;
            }
            if (cmbrush == Brushes.DimGray)
            {
                cmcolorname = System.Drawing.Color.DimGray;
            }
            if (cmbrush == Brushes.DodgerBlue)
            {
                cmcolorname = System.Drawing.Color.DodgerBlue;
            }
            if (cmbrush == Brushes.Firebrick)
            {
                cmcolorname = System.Drawing.Color.Firebrick;
            }
            if (cmbrush == Brushes.FloralWhite)
            {
                cmcolorname = System.Drawing.Color.FloralWhite;
            }
            if (cmbrush == Brushes.ForestGreen)
            {
                cmcolorname = System.Drawing.Color.ForestGreen;
            }
            if (cmbrush == Brushes.Fuchsia)
            {
                cmcolorname = System.Drawing.Color.Fuchsia;
            }
            if (cmbrush == Brushes.Gainsboro)
            {
                cmcolorname = System.Drawing.Color.Gainsboro;
            }
            if (cmbrush == Brushes.GhostWhite)
            {
                cmcolorname = System.Drawing.Color.GhostWhite;
            }
            if (cmbrush == Brushes.Gold)
            {
                cmcolorname = System.Drawing.Color.Gold;
            }
            if (cmbrush == Brushes.Goldenrod)
            {
                cmcolorname = System.Drawing.Color.Goldenrod;
            }
            if (cmbrush == Brushes.Gray)
            {
                cmcolorname = System.Drawing.Color.Gray;
            }
            if (cmbrush == Brushes.Green)
            {
                cmcolorname = System.Drawing.Color.Green;
            }
            if (cmbrush == Brushes.GreenYellow)
            {
                cmcolorname = System.Drawing.Color.GreenYellow;
            }
            if (cmbrush == Brushes.Honeydew)
            {
                cmcolorname = System.Drawing.Color.Honeydew;
            }
            if (cmbrush == Brushes.HotPink)
            {
                cmcolorname = System.Drawing.Color.HotPink;
            }
            if (cmbrush == Brushes.IndianRed)
            {
                cmcolorname = System.Drawing.Color.IndianRed;
            }
            if (cmbrush == Brushes.Indigo)
            {
                cmcolorname = System.Drawing.Color.Indigo;
            }
            if (cmbrush == Brushes.Ivory)
            {
                cmcolorname = System.Drawing.Color.Ivory;
            }
            if (cmbrush == Brushes.Khaki)
            {
                cmcolorname = System.Drawing.Color.Khaki;
            }
            if (cmbrush == Brushes.Lavender)
            {
                cmcolorname = System.Drawing.Color.Lavender;
            }
            if (cmbrush == Brushes.LavenderBlush)
            {
                cmcolorname = System.Drawing.Color.LavenderBlush;
            }
            if (cmbrush == Brushes.LawnGreen)
            {
                cmcolorname = System.Drawing.Color.LawnGreen;
            }
            if (cmbrush == Brushes.LemonChiffon)
            {
                cmcolorname = System.Drawing.Color.LemonChiffon;
            }
            if (cmbrush == Brushes.LightBlue)
            {
                cmcolorname = System.Drawing.Color.LightBlue;
            }
            if (cmbrush == Brushes.LightCoral)
            {
                cmcolorname = System.Drawing.Color.LightCoral;
            }
            if (cmbrush == Brushes.LightCyan)
            {
                cmcolorname = System.Drawing.Color.LightCyan;
            }
            if (cmbrush == Brushes.LightGoldenrodYellow)
            {
                cmcolorname = System.Drawing.Color.LightGoldenrodYellow;
            }
            if (cmbrush == Brushes.LightGray)
            {
                cmcolorname = System.Drawing.Color.LightGray;
            }
            if (cmbrush == Brushes.LightGreen)
            {
                cmcolorname = System.Drawing.Color.LightGreen;
            }
            if (cmbrush == Brushes.LightPink)
            {
                cmcolorname = System.Drawing.Color.LightPink;
            }
            if (cmbrush == Brushes.LightSalmon)
            {
                cmcolorname = System.Drawing.Color.LightSalmon;
            }
            if (cmbrush == Brushes.LightSeaGreen)
            {
                cmcolorname = System.Drawing.Color.LightSeaGreen;
            }
            if (cmbrush == Brushes.LightSkyBlue)
            {
                cmcolorname = System.Drawing.Color.LightSkyBlue;
            }
            if (cmbrush == Brushes.LightSlateGray)
            {
                cmcolorname = System.Drawing.Color.LightSlateGray;
            }
            if (cmbrush == Brushes.LightSteelBlue)
            {
                cmcolorname = System.Drawing.Color.LightSteelBlue;
            }
            if (cmbrush == Brushes.LightYellow)
            {
                cmcolorname = System.Drawing.Color.LightYellow;
            }
            if (cmbrush == Brushes.Lime)
            {
                cmcolorname = System.Drawing.Color.Lime;
            }
            if (cmbrush == Brushes.LimeGreen)
            {
                cmcolorname = System.Drawing.Color.LimeGreen;
            }
            if (cmbrush == Brushes.Linen)
            {
                cmcolorname = System.Drawing.Color.Linen;
            }
            if (cmbrush == Brushes.Magenta)
            {
                cmcolorname = System.Drawing.Color.Magenta;
            }
            if (cmbrush == Brushes.Maroon)
            {
                cmcolorname = System.Drawing.Color.Maroon;
            }
            if (cmbrush == Brushes.MediumAquamarine)
            {
                cmcolorname = System.Drawing.Color.MediumAquamarine;
            }
            if (cmbrush == Brushes.MediumBlue)
            {
                cmcolorname = System.Drawing.Color.MediumBlue;
            }
            if (cmbrush == Brushes.MediumOrchid)
            {
                cmcolorname = System.Drawing.Color.MediumOrchid;
            }
            if (cmbrush == Brushes.MediumPurple)
            {
                cmcolorname = System.Drawing.Color.MediumPurple;
            }
            if (cmbrush == Brushes.MediumSeaGreen)
            {
                cmcolorname = System.Drawing.Color.MediumSeaGreen;
            }
            if (cmbrush == Brushes.MediumSlateBlue)
            {
                cmcolorname = System.Drawing.Color.MediumSlateBlue;
            }
            if (cmbrush == Brushes.MediumSpringGreen)
            {
                cmcolorname = System.Drawing.Color.MediumSpringGreen;
            }
            if (cmbrush == Brushes.MediumTurquoise)
            {
                cmcolorname = System.Drawing.Color.MediumTurquoise;
            }
            if (cmbrush == Brushes.MediumVioletRed)
            {
                cmcolorname = System.Drawing.Color.MediumVioletRed;
            }
            if (cmbrush == Brushes.MidnightBlue)
            {
                cmcolorname = System.Drawing.Color.MidnightBlue;
            }
            if (cmbrush == Brushes.MintCream)
            {
                cmcolorname = System.Drawing.Color.MintCream;
            }
            if (cmbrush == Brushes.MistyRose)
            {
                cmcolorname = System.Drawing.Color.MistyRose;
            }
            if (cmbrush == Brushes.Moccasin)
            {
                cmcolorname = System.Drawing.Color.Moccasin;
            }
            if (cmbrush == Brushes.NavajoWhite)
            {
                cmcolorname = System.Drawing.Color.NavajoWhite;
            }
            if (cmbrush == Brushes.Navy)
            {
                cmcolorname = System.Drawing.Color.Navy;
            }
            if (cmbrush == Brushes.OldLace)
            {
                cmcolorname = System.Drawing.Color.OldLace;
            }
            if (cmbrush == Brushes.Olive)
            {
                cmcolorname = System.Drawing.Color.Olive;
            }
            if (cmbrush == Brushes.OliveDrab)
            {
                cmcolorname = System.Drawing.Color.OliveDrab;
            }
            if (cmbrush == Brushes.Orange)
            {
                cmcolorname = System.Drawing.Color.Orange;
            }
            if (cmbrush == Brushes.OrangeRed)
            {
                cmcolorname = System.Drawing.Color.OrangeRed;
            }
            if (cmbrush == Brushes.Orchid)
            {
                cmcolorname = System.Drawing.Color.Orchid;
            }
            if (cmbrush == Brushes.PaleGoldenrod)
            {
                cmcolorname = System.Drawing.Color.PaleGoldenrod;
            }
            if (cmbrush == Brushes.PaleGreen)
            {
                cmcolorname = System.Drawing.Color.PaleGreen;
            }
            if (cmbrush == Brushes.PaleTurquoise)
            {
                cmcolorname = System.Drawing.Color.PaleTurquoise;
            }
            if (cmbrush == Brushes.PaleVioletRed)
            {
                cmcolorname = System.Drawing.Color.PaleVioletRed;
            }
            if (cmbrush == Brushes.PapayaWhip)
            {
                cmcolorname = System.Drawing.Color.PapayaWhip;
            }
            if (cmbrush == Brushes.PeachPuff)
            {
                cmcolorname = System.Drawing.Color.PeachPuff;
            }
            if (cmbrush == Brushes.Peru)
            {
                cmcolorname = System.Drawing.Color.Peru;
            }
            if (cmbrush == Brushes.Pink)
            {
                cmcolorname = System.Drawing.Color.Pink;
            }
            if (cmbrush == Brushes.Plum)
            {
                cmcolorname = System.Drawing.Color.Plum;
            }
            if (cmbrush == Brushes.PowderBlue)
            {
                cmcolorname = System.Drawing.Color.PowderBlue;
            }
            if (cmbrush == Brushes.Purple)
            {
                cmcolorname = System.Drawing.Color.Purple;
            }
            if (cmbrush == Brushes.Red)
            {
                cmcolorname = System.Drawing.Color.Red;
            }
            if (cmbrush == Brushes.RosyBrown)
            {
                cmcolorname = System.Drawing.Color.RosyBrown;
            }
            if (cmbrush == Brushes.RoyalBlue)
            {
                cmcolorname = System.Drawing.Color.RoyalBlue;
            }
            if (cmbrush == Brushes.SaddleBrown)
            {
                cmcolorname = System.Drawing.Color.SaddleBrown;
            }
            if (cmbrush == Brushes.Salmon)
            {
                cmcolorname = System.Drawing.Color.Salmon;
            }
            if (cmbrush == Brushes.SandyBrown)
            {
                cmcolorname = System.Drawing.Color.SandyBrown;
            }
            if (cmbrush == Brushes.SeaGreen)
            {
                cmcolorname = System.Drawing.Color.SeaGreen;
            }
            if (cmbrush == Brushes.SeaShell)
            {
                cmcolorname = System.Drawing.Color.SeaShell;
            }
            if (cmbrush == Brushes.Sienna)
            {
                cmcolorname = System.Drawing.Color.Sienna;
            }
            if (cmbrush == Brushes.Silver)
            {
                cmcolorname = System.Drawing.Color.Silver;
            }
            if (cmbrush == Brushes.SkyBlue)
            {
                cmcolorname = System.Drawing.Color.SkyBlue;
            }
            if (cmbrush == Brushes.SlateBlue)
            {
                cmcolorname = System.Drawing.Color.SlateBlue;
            }
            if (cmbrush == Brushes.SlateGray)
            {
                cmcolorname = System.Drawing.Color.SlateGray;
            }
            if (cmbrush == Brushes.Snow)
            {
                cmcolorname = System.Drawing.Color.Snow;
            }
            if (cmbrush == Brushes.SpringGreen)
            {
                cmcolorname = System.Drawing.Color.SpringGreen;
            }
            if (cmbrush == Brushes.SteelBlue)
            {
                cmcolorname = System.Drawing.Color.SteelBlue;
            }
            if (cmbrush == Brushes.Tan)
            {
                cmcolorname = System.Drawing.Color.Tan;
            }
            if (cmbrush == Brushes.Teal)
            {
                cmcolorname = System.Drawing.Color.Teal;
            }
            if (cmbrush == Brushes.Thistle)
            {
                cmcolorname = System.Drawing.Color.Thistle;
            }
            if (cmbrush == Brushes.Tomato)
            {
                cmcolorname = System.Drawing.Color.Tomato;
            }
            // Transparent maps to a colour whose alpha is zero.
            if (cmbrush == Brushes.Transparent)
            {
                cmcolorname = System.Drawing.Color.Transparent;
            }
            if (cmbrush == Brushes.Turquoise)
            {
                cmcolorname = System.Drawing.Color.Turquoise;
            }
            if (cmbrush == Brushes.Violet)
            {
                cmcolorname = System.Drawing.Color.Violet;
            }
            if (cmbrush == Brushes.Wheat)
            {
                cmcolorname = System.Drawing.Color.Wheat;
            }
            if (cmbrush == Brushes.White)
            {
                cmcolorname = System.Drawing.Color.White;
            }
            if (cmbrush == Brushes.WhiteSmoke)
            {
                cmcolorname = System.Drawing.Color.WhiteSmoke;
            }
            if (cmbrush == Brushes.Yellow)
            {
                cmcolorname = System.Drawing.Color.Yellow;
            }
            if (cmbrush == Brushes.YellowGreen)
            {
                cmcolorname = System.Drawing.Color.YellowGreen;
            }
            }
            catch (System.Exception tx)
            {
                MessageBox.Show(tx.Message, "Bichronizer: Color Conversion Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return cmcolorname;

        }

        /// <summary>
        /// Opens a font dialog seeded with the pending brand or event font, and on OK writes the
        /// chosen size and family to the matching dialog box. The size moves across as the same
        /// number in both directions, so 12 opens as 12 points and comes back as 12. Any failure
        /// shows a message and resets that box to size 12 in the window's font.
        /// </summary>
        private void cm_changefont(object sender, System.EventArgs e)
        {
            Button cmbtn = (Button)sender;
            System.Windows.Forms.FontDialog cmfontdlg = new System.Windows.Forms.FontDialog();
            try
            {
                System.Drawing.Font cmfont;
                if (cmbtn.Name.Trim() == "cm_userfontbtn")
                {
                    // System.Drawing.Font takes its size in points when no unit is given.
                    cmfontdlg.Font = new System.Drawing.Font(cm_tmpbrandtxtbx.FontFamily.Source, (float)cm_tmpbrandtxtbx.FontSize);
                }
                if (cmbtn.Name.Trim() == "cm_eventnmfontbtn")
                {
                    cmfontdlg.Font = new System.Drawing.Font(cm_tmpeventnametxtbx.FontFamily.Source, (float)cm_tmpeventnametxtbx.FontSize);
                }
                System.Windows.Forms.DialogResult cmresult = System.Windows.Forms.DialogResult.None;
                cmresult = cmfontdlg.ShowDialog();
                if (cmresult == System.Windows.Forms.DialogResult.OK)
                {
                    cmfont = cmfontdlg.Font;
                    if (cmbtn.Name.Trim() == "cm_eventnmfontbtn")
                    {
                        // SizeInPoints is assigned directly to the WPF FontSize.
                        cm_tmpeventnametxtbx.FontSize = cmfont.SizeInPoints;
                        foreach (System.Windows.Media.FontFamily font in Fonts.SystemFontFamilies)
                        {
                            // Matches the Windows Forms family name to an installed WPF family,
                            // ignoring case; without a match the box keeps its family.
                            if (font.Source.ToUpper().Trim() == cmfont.FontFamily.Name.ToUpper().Trim())
                            {
                                cm_tmpeventnametxtbx.FontFamily = font;
                            }
                        }
                    }
                    if (cmbtn.Name.Trim() == "cm_userfontbtn")
                    {
                        cm_tmpbrandtxtbx.FontSize = cmfont.SizeInPoints;
                        foreach (System.Windows.Media.FontFamily font in Fonts.SystemFontFamilies)
                        {
                            if (font.Source.ToUpper().Trim() == cmfont.FontFamily.Name.ToUpper().Trim())
                            {
                                cm_tmpbrandtxtbx.FontFamily = font;
                            }
                        }
                    }
                }
            }
            catch (System.Exception tx)
            {
                MessageBox.Show(tx.Message, "Bichronizer: Font Conversion Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                if (cmbtn.Name.Trim() == "cm_eventnmfontbtn")
                {
                    cm_tmpeventnametxtbx.FontSize = 12;
                    cm_tmpeventnametxtbx.FontFamily = this.FontFamily;
                }
                if (cmbtn.Name.Trim() == "cm_userfontbtn")
                {
                    cm_tmpbrandtxtbx.FontSize = 12;
                    cm_tmpbrandtxtbx.FontFamily = this.FontFamily;
                }
            }
        }

        #endregion
    }

}
// END OF CODE
