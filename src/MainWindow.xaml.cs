/*
 * Runs a WPF control panel whose buttons are Path and Rectangle shapes, not controls. Each shape's
 * place in one object array indexes three parallel arrays: its startup fill, an active flag and an
 * enabled flag. Mouse-down handlers paint a shape in the hover colour. Mouse-up handlers restore
 * its fill, check its flags, change the state of related buttons and record the command through
 * LogEntry. A shape's colour is set by whichever of the state helpers ran last: startup fill, grey
 * or the active colour. A background thread reads semicolon-separated sensor lines over TCP and
 * posts them to eight text boxes through the window's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
using System.Configuration;
using System.Net.Sockets;


namespace MRC
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
		// Class Variables 
		public static MainWindow myInstance;
		/// <summary>
		/// Secondary window whose textBox2 receives the messages passed to UpdateLog; the
		/// constructor creates it with this window and shows it before the main window is visible.
		/// </summary>
		public Window1 LogWindow;
		/// <summary>
		/// Shared brushes: hover is red while a shape is pressed, active marks a selected button,
		/// inactive greys out a disabled one, and enable becomes the default fill of three buttons
		/// (see the constructor).
		/// </summary>
		private Brush hoverColor;
		private Brush activeColor;
		private Brush inactiveColor;
		private Brush enableColor;
		/// <summary>
		/// Holds both Path and Rectangle shapes, hence object. A shape's index here is its key into
		/// button_colors, button_active and button_enabled, found with Array.IndexOf. A shape
		/// missing from this array gives -1, and every state helper then throws
		/// IndexOutOfRangeException.
		/// </summary>
		private object[] buttons;
		/// <summary>
		/// Fill each shape had when the constructor captured it; enableButton, deactivateButton and
		/// hoverOut paint this back.
		/// </summary>
		private Brush[] button_colors;
		/// <summary>
		/// Selected state, kept apart from button_enabled, so a button can be active and disabled
		/// at once; B_ENG_ON after the engines start is one example.
		/// </summary>
		private bool[] button_active;
		/// <summary>
		/// Handlers read this before acting, so clicks on a disabled button change nothing.
		/// </summary>
		private bool[] button_enabled;
		private bool demoMode;
		/// <summary>
		/// Sensor reader started as the last step of the constructor.
		/// </summary>
		private Thread sensData;
		
		/// <summary>
		/// Appends a message to the log window and scrolls to its end
		/// </summary>
		/// <param name="msg">The message to append</param>
		public void UpdateLog(string msg)
		{
			// textBox2 is a WPF control, so this must run on the window's thread. The appended
			// CRLF keeps each message on its own line, and ScrollToEnd keeps the newest one in
			// view.
			LogWindow.textBox2.AppendText(msg + "\r\n");
			LogWindow.textBox2.ScrollToEnd();
		}
		
        /// <summary>
        /// Constructor of the class. Includes the initialization routine
        /// </summary>
        public MainWindow()
        {
            // Creates the XAML shapes; every B_ field and canvas used below exists only after this
            // call.
            InitializeComponent();


			// Keeps the interface hidden until it is shown
			this.Visibility = System.Windows.Visibility.Hidden;
			
			// Initialize Global Objects
			myInstance = this;
			// The log window gets a reference to this window and is shown while the main window is
			// still hidden.
			LogWindow = new Window1(myInstance);
			LogWindow.Show();
			
			// Default cursor and mode for the window
			System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
			// These run after InitializeComponent, so they override the size and style given in
			// XAML.
			WindowState = System.Windows.WindowState.Normal;
			Width = 1024;
			Height = 650;
			WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;

			// Initialize Colors for buttons
			this.hoverColor = new SolidColorBrush(Color.FromRgb(255, 0, 0));
			this.inactiveColor = new SolidColorBrush(Color.FromRgb(51, 51, 51));
			this.activeColor = new SolidColorBrush(Color.FromRgb(255, 156, 0));
			this.enableColor = new SolidColorBrush(Color.FromRgb(241, 242, 247));
			
			// These fills are set before button_colors is captured, so the three shapes record
			// enableColor as their default fill. enableButton, deactivateButton and hoverOut later
			// paint them in it.
			setFillBrush(B_CALIBRATE_TMP, enableColor);
			setFillBrush(B_CLOSE_MRC_LOCK, enableColor);
			setFillBrush(B_AUTO_NAV, enableColor);
			// ********************* The following part is to do only once in the whole program life!!!!!!!!!! ****************
			
			// Create every button
			buttons = new object[] {B_ABOUT, B_ACC_SENS_OFF, B_AUTO_NAV, B_CALIBRATE_TMP, B_CLOSE_MRC, B_CLOSE_MRC_LOCK, B_CTRL_ONLINE, B_DOWN1, B_DOWN2, B_DOWN3, B_E, B_EMRGCY, B_ENG_OFF, B_ENG_ON, B_FAST_MOTION, B_FL_SEQ_ACT, B_FL_SEQ1, B_FL_SEQ2, B_FL_SEQ3, B_FL_SEQ4, B_GYRO_OFF, B_HEIGHTm, B_HEIGHTp, B_HOLD_POS, B_LEFT1, B_LEFT2, B_LEFT3, B_MANUAL_COMMAND, B_MODE_SELECT, B_N, B_POS_LT_OFF, B_POS_LT_ON, B_PWR_OFF, B_RESET, B_RIGHT1, B_RIGHT2, B_RIGHT3, B_RIGHT4, B_ROT_MODE, B_S, B_STOP, B_SLOW_MOTION, B_TRANS_MODE, B_UP1, B_UP2, B_UP3, B_UP4, B_W, B_Z_CCW, B_Z_CW};
			
			// Create Arrays for Colors, active-values and enabledstates
			button_colors = new Brush[buttons.Length];
			// Both flag arrays start all false; initializeButtons then sets them explicitly.
			button_active = new bool[buttons.Length];
			button_enabled = new bool[buttons.Length];
			
			// Save the default colors of buttons inside button_colors array
			for (int i = 0; i < buttons.Length; i++)
			{
				// Only Path and Rectangle entries get a fill recorded, matching the two types
				// setFillBrush can paint.
				if (buttons[i] is Path)
				{
					Path path = (Path) buttons[i];
					button_colors[i] = path.Fill;
				}
				else
				if (buttons[i] is Rectangle)
				{
					Rectangle rect = (Rectangle) buttons[i];
					button_colors[i] = rect.Fill;
				}
			}
			
			// ********************** The above part is to do only once in the whole program life!!!!!!!! ******************************
			
			// Set every button to the desired state on startup
			initializeButtons();
			
			// Create Thread to handle the Sensor Data from MRC Control
			sensData = new Thread(TSensData);
			// A background thread does not keep the process alive, so closing the window ends the
			// reader too.
			sensData.IsBackground = true;
			// Started last, once the arrays and text boxes exist, because its callbacks write to
			// the boxes.
			sensData.Start();
        }
		
		/// <summary>
		/// Thread routine for the sensor data.
		/// </summary>
		private void TSensData ()
		{
			// Address of MRC Control as set in App.config
			TcpClient client;
			// Host and port come from appSettings. If the connection is refused, the
			// SocketException branch logs it and the thread ends without retrying.
			try
			{
				client = new TcpClient(ConfigurationManager.AppSettings["MRCControlHost"], int.Parse(ConfigurationManager.AppSettings["MRCControlPort"]));
			}
			catch (SocketException)
			{
				LogEntry.Add("MRC Control not reachable.");
				return;
			}
			
			// Each line holds eight readings: Temp;Height;GyroX;GyroY;GyroZ;AccX;AccY;AccZ
			TextBox[] sensorBoxes = new TextBox[] {SensorBox_Temp, SensorBox_Height, SensorBox_GyroX, SensorBox_GyroY, SensorBox_GyroZ, SensorBox_AccX, SensorBox_AccY, SensorBox_AccZ};
			// ReadLine on this reader splits the stream at LF or CRLF, so each sensor record must
			// end with a line break.
			System.IO.StreamReader reader = new System.IO.StreamReader(client.GetStream());
			string line;
			try
			{
				// ReadLine returns null once MRC Control closes the connection, which ends the
				// loop normally.
				while ((line = reader.ReadLine()) != null)
				{
					string[] values = line.Split(';');
					// The field count must equal the box count. For example
					// "21.5;3.2;0;0;0;0.1;0;9.8" gives eight values and is shown. A line with
					// seven fields, or with a trailing semicolon (nine fields), is logged and
					// skipped.
					if (values.Length != sensorBoxes.Length)
					{
						LogEntry.Add("Invalid sensor data: " + line);
						continue;
					}
					// The boxes belong to the window's thread, so they are written there.
					Dispatcher.BeginInvoke(new Action(() =>
					{
						// values is declared inside the loop, so each queued callback keeps its
						// own line's array even when it runs after later lines are read. values[0]
						// goes to SensorBox_Temp, values[7] to SensorBox_AccZ.
						for (int i = 0; i < sensorBoxes.Length; i++)
							sensorBoxes[i].Text = values[i];
					}));
				}
			}
			catch (System.IO.IOException)
			{
				// A link reset by MRC Control ends the readings as a close does.
			}
			// Reached after a normal close or a reset; the client is closed once and the end is
			// logged.
			client.Close();
			LogEntry.Add("Connection to MRC Control closed.");
		}
		
		/// <summary>
		/// Initializing routine to set everything to its default state on program start.
		/// </summary>
		private void initializeButtons()
		{
			// Clears both flags and greys every shape, so no button keeps a state from before.
			for (int i = 0; i < buttons.Length; i++)
			{
				button_enabled[i]	= false;
				button_active[i]	= false;
				disableButton(buttons[i]);
			}
			
			// Buttons to enable on startup
			enableButton(B_CLOSE_MRC_LOCK);
			// Only these six buttons are usable before the control goes online; all others stay
			// grey until B_CTRL_ONLINE brings up the flight panel.
			enableButton(B_ABOUT);
			enableButton(B_CTRL_ONLINE);
			enableButton(B_CALIBRATE_TMP);
			enableButton(B_GYRO_OFF);
			enableButton(B_ACC_SENS_OFF);
		}
		
		/// <summary>
		/// Routine to initialize the flight panel enabling buttons to start the flight
		/// </summary>
		private void initializeFlightPanel()
		{
			// AUTO NAV is enabled first and activated second, so it ends in the active colour. The
			// reverse order would leave the default fill with the active flag set.
			enableButton(B_EMRGCY);
			enableButton(B_AUTO_NAV);
			activateButton(B_AUTO_NAV);
			enableButton(B_RESET);
			
			// The active flag of the position-light pair survives disableFlightPanel. Whichever of
			// the two is active stays clickable and the other is greyed.
			if (isActiveButton(B_POS_LT_ON))
			{
				enableButton(B_POS_LT_ON);
				disableButton(B_POS_LT_OFF);
			}
			else
			{
				enableButton(B_POS_LT_OFF);
				disableButton(B_POS_LT_ON);
			}
			
			// Deactivate then enable leaves the sequence activator idle in its default fill.
			deactivateButton(B_FL_SEQ_ACT);
			enableButton(B_FL_SEQ_ACT);
			// Once the engines have started, B_ENG_ON is active and disabled. It is left that way,
			// so going online again does not offer engine start twice.
			if (!isActiveButton(B_ENG_ON))
			{
				enableButton(B_ENG_ON);
			}
				
			// The mode selection is cleared, so power off and engine off, which depend on it,
			// start locked.
			deactivateButton(B_MODE_SELECT);
			disableButton(B_MODE_SELECT);
			disableButton(B_HEIGHTp);
			disableButton(B_HEIGHTm);
			disableButton(B_W);
			disableButton(B_PWR_OFF);
			disableButton(B_ENG_OFF);

			disableButton(B_TRANS_MODE);
			
			disableButton(B_N);
			
			disableButton(B_FL_SEQ1);
			disableButton(B_FL_SEQ2);
			disableButton(B_FL_SEQ3);
			disableButton(B_FL_SEQ4);
			
			disableButton(B_ROT_MODE);
			disableButton(B_E);
			// HOLD POS gets the active flag but is then greyed. Its handlers ignore it until AUTO
			// NAV is cleared and enables it.
			activateButton(B_HOLD_POS);
			disableButton(B_HOLD_POS);
			deactivateButton(B_MANUAL_COMMAND);
			disableButton(B_MANUAL_COMMAND);
			disableButton(B_S);
			
			disableButton(B_SLOW_MOTION);
			disableButton(B_FAST_MOTION);
			disableButton(B_Z_CCW);
			disableButton(B_Z_CW);
			
			disableButton(B_UP1);
			disableButton(B_UP2);
			disableButton(B_UP3);
			disableButton(B_UP4);
			disableButton(B_RIGHT1);
			disableButton(B_RIGHT2);
			disableButton(B_RIGHT3);
			disableButton(B_RIGHT4);
			disableButton(B_DOWN1);
			disableButton(B_DOWN2);
			disableButton(B_DOWN3);
			disableButton(B_LEFT1);
			disableButton(B_LEFT2);
			disableButton(B_LEFT3);
			
			disableButton(B_STOP);
		}
		
		/// <summary>
		/// Routine to disable the flight panel. e.g. after an emergency
		/// was performed and all "flight" commands are disabled.
		/// </summary>
		private void disableFlightPanel()
		{
			// Greys the whole flight panel. It clears the active flags of the sequences, the
			// sequence activator, manual command and the motion modes. Active flags of the engine,
			// position lights, AUTO NAV, HOLD POS and the mode buttons stay set for
			// initializeFlightPanel to read later.
			disableButton(B_EMRGCY);
			disableButton(B_AUTO_NAV);
			disableButton(B_RESET);
			
			disableButton(B_MODE_SELECT);
			disableButton(B_HEIGHTp);
			disableButton(B_HEIGHTm);
			disableButton(B_W);
			disableButton(B_POS_LT_ON);
			disableButton(B_PWR_OFF);
			disableButton(B_ENG_OFF);
			disableButton(B_ENG_ON);
			disableButton(B_TRANS_MODE);
			disableButton(B_POS_LT_OFF);
			disableButton(B_N);
			
			deactivateButton(B_FL_SEQ1);
			disableButton(B_FL_SEQ1);
			deactivateButton(B_FL_SEQ2);
			disableButton(B_FL_SEQ2);
			deactivateButton(B_FL_SEQ3);
			disableButton(B_FL_SEQ3);
			deactivateButton(B_FL_SEQ4);
			disableButton(B_FL_SEQ4);
			
			disableButton(B_ROT_MODE);
			deactivateButton(B_FL_SEQ_ACT);
			disableButton(B_FL_SEQ_ACT);
			disableButton(B_E);
			disableButton(B_HOLD_POS);
			deactivateButton(B_MANUAL_COMMAND);
			disableButton(B_MANUAL_COMMAND);
			disableButton(B_S);
			deactivateButton(B_SLOW_MOTION);
			disableButton(B_SLOW_MOTION);
			deactivateButton(B_FAST_MOTION);
			disableButton(B_FAST_MOTION);
			disableButton(B_Z_CCW);
			disableButton(B_Z_CW);
			
			disableButton(B_UP1);
			disableButton(B_UP2);
			disableButton(B_UP3);
			disableButton(B_UP4);
			disableButton(B_RIGHT1);
			disableButton(B_RIGHT2);
			disableButton(B_RIGHT3);
			disableButton(B_RIGHT4);
			disableButton(B_DOWN1);
			disableButton(B_DOWN2);
			disableButton(B_DOWN3);
			disableButton(B_LEFT1);
			disableButton(B_LEFT2);
			disableButton(B_LEFT3);
			
			disableButton(B_STOP);
		}
		
		/// <summary>
		/// Initializing routine to setup the emergency mode
		/// </summary>
		public void initializeEmergencyMode()
		{
			// Hidden elements take no mouse input, so the main panel's buttons stop reacting while
			// the emergency canvas is shown.
			CanvasMRC.Visibility = Visibility.Hidden;
			CanvasEmergency.Visibility = Visibility.Visible;
		}
		
		/// <summary>
		/// Initializing routine to setup the shutdown mode
		/// </summary>
		private void initializeShutdownMode()
		{
			// Same canvas swap as the emergency mode, with the shutdown canvas shown instead.
			CanvasMRC.Visibility = Visibility.Hidden;
			CanvasShutdown.Visibility = Visibility.Visible;
		}
		
		/// <summary>
		/// Helper Function to focus on differend object types of geometric interface elements
		/// </summary>
		/// <param name="obj">The object to handle</param>
		/// <param name="color">The new color to give to the object</param>
		private void setFillBrush(object obj, Brush color)
		{
			// Rectangle is checked first, then Path; any other object passes through unchanged.
			if (obj is Rectangle)
			{
				Rectangle rect = (Rectangle) obj;
				rect.Fill = color;
			}
			else
			if (obj is Path)
			{
				Path path = (Path) obj;
				path.Fill = color;
			}
		}
		
		/// <summary>
		/// To change the button color on hover
		/// </summary>
		/// <param name="obj">button-object which has been hovered</param>
		public void hover(object obj)
		{
			// Only the fill changes; neither state flag is touched.
			setFillBrush(obj, hoverColor);
		}
		
		/// <summary>
		/// To change the buttons to its default color on "hover exit"
		/// </summary>
		/// <param name="obj">button which has been no longer hovered</param>
		public void hoverOut(object obj)
		{
			// Restores the startup fill, not the state colour. A handler that needs the active or
			// grey colour must set it after this call, as most mouse-up handlers do.
			setFillBrush(obj, button_colors[Array.IndexOf(buttons, obj)]);
		}
		
		/// <summary>
		/// To disable a button
		/// </summary>
		/// <param name="obj">object for which we toggle button_enabled and its visibility</param>
		public void disableButton(Object obj)
		{
			// Sets the flag and greys the shape; the active flag is left as it was.
			button_enabled[Array.IndexOf(buttons, obj)] = false;
			setFillBrush(obj, inactiveColor);
		}
		
		/// <summary>
		/// To enable a button
		/// </summary>
		/// <param name="obj">button objecti which has been enabled</param>
		public void enableButton(Object obj)
		{
			// Paints the default fill even when the active flag is set, so an active button looks
			// idle after this call until it is activated again.
			button_enabled[Array.IndexOf(buttons, obj)] = true;
			setFillBrush(obj, button_colors[Array.IndexOf(buttons, obj)]);
		}
		
		/// <summary>
		/// To activate a button
		/// </summary>
		/// <param name="obj">button object which has been activated</param>
		public void activateButton(object obj)
		{
			// Leaves the enabled flag alone. Activating a disabled button marks it selected
			// without making it clickable.
			button_active[Array.IndexOf(buttons, obj)] = true;
			setFillBrush(obj, activeColor);
		}
		
		/// <summary>
		/// To deactivate a button
		/// </summary>
		/// <param name="obj">button object which has been deactivated</param>
		public void deactivateButton(object obj)
		{
			button_active[Array.IndexOf(buttons, obj)] = false;
			setFillBrush(obj, button_colors[Array.IndexOf(buttons, obj)]);
		}
		
		/// <summary>
		/// To return whether a button is active or not
		/// </summary>
		/// <param name="obj">button object of which we want to know whether it is active or not</param>
		/// <returns>true if it's active, false if not</returns>
		public bool isActiveButton(object obj)
		{
			// Reads the flag only; the shown colour may differ, depending on the last helper
			// called.
			if (button_active[Array.IndexOf(buttons, obj)] == true)
				return true;
				
			return false;
		}
		
		/// <summary>
		/// To return whether a button is enabled or not
		/// </summary>
		/// <param name="obj">button object of which we want to know whether it is enabled or not</param>
		/// <returns>true if it's enabled, false if not</returns>
		public bool isEnabledButton(object obj)
		{
			// This flag, not the colour, gates every handler.
			if (button_enabled[Array.IndexOf(buttons, obj)] == true)
				return true;
				
			return false;
		}
		
		/// <summary>
		/// To toggle the enable state of a button
		/// </summary>
		/// <param name="obj">button object of which we toggle the state</param>
		/// <returns>true if we disable the button afterwards, false if we enable it</returns>
		public bool toogleEnable(object obj)
		{
			// The return value reports the state before the toggle. true means the button was
			// enabled and is now disabled.
			if (isEnabledButton(obj) == true)
			{
				disableButton(obj);
				return true;
			}
			
			enableButton(obj);
			return false;
		}
		
		/// <summary>
		/// To toggle the active state of a button
		/// </summary>
		/// <param name="obj">button object of which we toggle the state</param>
		/// <returns>true if we deactivate the button afterwards, false if we activate it</returns>
		public bool toogleActive(object obj)
		{
			// true means the button was active and is now cleared. The handlers read true as
			// "turned off" and false as "just selected".
			if (isActiveButton(obj) == true)
			{
				deactivateButton(obj);
				return true;
			}
			
			activateButton(obj);
			return false;
		}
	
		/// <summary>
		/// Unlock Button (Emergency Menu)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void B_CLOSE_MRC_LOCK_Down(object sender, MouseButtonEventArgs e)
        {
            // The lock has no enabled check; it reacts in every state.
            hover(B_CLOSE_MRC_LOCK);
        }

        private void B_CLOSE_MRC_LOCK_Up(object sender, MouseButtonEventArgs e)
        {
            hoverOut(B_CLOSE_MRC_LOCK);
            // Each click flips the lock's active flag and the close button's enabled flag
            // together. From startup (lock inactive, close disabled), the first click marks the
            // lock active and enables close; the second click locks it again.
            toogleActive(B_CLOSE_MRC_LOCK);
			toogleEnable(B_CLOSE_MRC);
        }
		
		/// <summary>
		/// Close MRC
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void B_CLOSE_MRC_Down(object sender, MouseButtonEventArgs e)
        {
			// Closing only works while the lock has enabled it.
			if (isEnabledButton(B_CLOSE_MRC))
				hover(B_CLOSE_MRC);
        }

        private void B_CLOSE_MRC_Up(object sender, MouseButtonEventArgs e)
        {
			// Ends the process at once with exit code 0, which also closes the log window.
			if (isEnabledButton(B_CLOSE_MRC))
            	System.Environment.Exit(0);
        }
		
		/// <summary>
        /// Toggle Online State (Activate Control)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		
        private void B_CTRL_ONLINE_Down(object sender, MouseButtonEventArgs e)
        {
            hover(B_CTRL_ONLINE);
        }

        private void B_CTRL_ONLINE_Up(object sender, MouseButtonEventArgs e)
        {
            hoverOut(B_CTRL_ONLINE);
            // false means the online button has just become active, which brings up the flight
            // panel. true means it was active and is now cleared, which greys the panel.
            if (toogleActive(B_CTRL_ONLINE) == false)
            {
                initializeFlightPanel();
                LogEntry.Add("AUTO NAV enabled");
            }
            else
			{
				disableFlightPanel();
			}
        }

        private void B_CALIBRATE_TMP_Down(object sender, MouseButtonEventArgs e)
        {
            hover(B_CALIBRATE_TMP);	
        }

        private void B_CALIBRATE_TMP_Up(object sender, MouseButtonEventArgs e)
        {
            hoverOut(B_CALIBRATE_TMP);
			// Only logs; no button state changes.
			LogEntry.Add("Command to calibrate Temp Sensor sent.");
        }

        private void B_GYRO_OFF_Down(object sender, MouseButtonEventArgs e)
        {
            hover(B_GYRO_OFF);	
        }

        private void B_GYRO_OFF_Up(object sender, MouseButtonEventArgs e)
        {
            hoverOut(B_GYRO_OFF);
			// true means the button was active (gyros off) and is now cleared, so the gyros are
			// reported as on.
			if (toogleActive(B_GYRO_OFF) == true)
			{
				LogEntry.Add("Gyros turned ON.");
			}
			else
			{
				LogEntry.Add("Gyros turned OFF.");
			}
        }

        private void B_ACC_SENS_OFF_Down(object sender, MouseButtonEventArgs e)
        {
            hover(B_ACC_SENS_OFF);	
        }

        private void B_ACC_SENS_OFF_Up(object sender, MouseButtonEventArgs e)
        {
            hoverOut(B_ACC_SENS_OFF);
			// Same inverted meaning as the gyro button: clearing the flag turns the sensor on.
			if (toogleActive(B_ACC_SENS_OFF) == true)
			{
				LogEntry.Add("Acceleration Sensor turned ON.");
			}
			else
			{
				LogEntry.Add("Acceleration Sensor turned OFF.");
			}
        }

        private void B_RESET_Down(object sender, MouseButtonEventArgs e)
        {
			// Reset is usable only while the flight panel is up.
			if (isEnabledButton(B_RESET))
            	hover(B_RESET);	
        }

        private void B_RESET_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_RESET))
			{
	            hoverOut(B_RESET);
				// Re-runs the flight panel setup, which puts AUTO NAV back to active and HOLD POS
				// back to selected and greyed.
				initializeFlightPanel();
				LogEntry.Add("Enabled AUTO NAV.");
			}
        }
		
        private void B_EMRGCY_Up(object sender, MouseButtonEventArgs e)
        {
			// Works on release only; the emergency canvas then hides the whole main panel.
			if (isEnabledButton(B_EMRGCY))
			{
				LogEntry.Add("Released Emergency Mode.");
                initializeEmergencyMode();
			}
        }

		private void B_ABOUT_Down(object sender, MouseButtonEventArgs e)
        {
            hover(B_ABOUT);
        }

        private void B_ABOUT_Up(object sender, MouseButtonEventArgs e)
        {
            hoverOut(B_ABOUT);
			// Shows a fixed information text in a modal box; this handler blocks until the box is
			// closed.
			MessageBox.Show("Dies ist eine Demonstration eines LCARS-Designs zur Steuerung von Anlagen von\r\n\r\n   B.Eng. Jan Beispiel (www.jan-beispiel.example)\r\n\r\n(c) 2011 by B.Eng. Jan Beispiel (jan-beispiel.example). Licensed under Creative Commons CC-BY-NC-SA Germany 3.0 Licencse.");	
        }

        private void B_AUTO_NAV_Down(object sender, MouseButtonEventArgs e)
        {
			// AUTO NAV is enabled only inside the flight panel.
			if (isEnabledButton(B_AUTO_NAV))
            	hover(B_AUTO_NAV);	
        }

        private void B_AUTO_NAV_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_AUTO_NAV))
			{
	            hoverOut(B_AUTO_NAV);
				// true means AUTO NAV was active and is now cleared. HOLD POS then becomes enabled
				// and selected, the heading, height and motion buttons open, and all flight
				// sequences are cleared and greyed. false means AUTO NAV was selected again, and
				// the panel returns to its flight setup.
				if (toogleActive(B_AUTO_NAV) == true)
				{
					enableButton(B_HOLD_POS);
					activateButton(B_HOLD_POS);
					LogEntry.Add("HOLD POS command sent");
					// Enabled but not active; pressing it unlocks the power, engine and
					// flight-mode choices.
					enableButton(B_MODE_SELECT);
					enableButton(B_HEIGHTp);
					enableButton(B_HEIGHTm);
					// Each motion mode is cleared before being enabled, so both start idle in
					// their default fill.
					deactivateButton(B_SLOW_MOTION);
					enableButton(B_SLOW_MOTION);
					deactivateButton(B_FAST_MOTION);
					enableButton(B_FAST_MOTION);
					enableButton(B_Z_CCW);
					enableButton(B_Z_CW);
					deactivateButton(B_FL_SEQ_ACT);
					disableButton(B_FL_SEQ_ACT);
					deactivateButton(B_FL_SEQ1);
					disableButton(B_FL_SEQ1);
					deactivateButton(B_FL_SEQ2);
					disableButton(B_FL_SEQ2);
					deactivateButton(B_FL_SEQ3);
					disableButton(B_FL_SEQ3);
					deactivateButton(B_FL_SEQ4);
					disableButton(B_FL_SEQ4);
					enableButton(B_N);
					enableButton(B_E);
					enableButton(B_S);
					enableButton(B_W);
				}
				else
				{
					disableButton(B_MODE_SELECT);
					// The setup re-activates AUTO NAV, which the toggle just did, and greys the
					// manual controls again.
					initializeFlightPanel();
					LogEntry.Add("Enabled AUTO NAV.");
				}
			}
        }

        private void B_HEIGHTp_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_HEIGHTp))
            	hover(B_HEIGHTp);	
        }

        private void B_HEIGHTp_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_HEIGHTp))
			{
	            hoverOut(B_HEIGHTp);
				// Only logs; no state changes.
				LogEntry.Add("Increase Height.");
			}
        }

        private void B_HEIGHTm_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_HEIGHTm))
            	hover(B_HEIGHTm);	
        }

        private void B_HEIGHTm_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_HEIGHTm))
			{
	            hoverOut(B_HEIGHTm);
				LogEntry.Add("Decrease Height.");
			}
        }

        private void B_MODE_SELECT_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_MODE_SELECT))
            	hover(B_MODE_SELECT);	
        }

        private void B_MODE_SELECT_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_MODE_SELECT))
			{
	            hoverOut(B_MODE_SELECT);
				// true means the mode selection was active and is now cleared, locking power off
				// and engine off. Of manual command and HOLD POS, only the unselected one is
				// greyed, so the current flight mode keeps its look.
				if (toogleActive(B_MODE_SELECT) == true)
				{
					if (!isActiveButton(B_MANUAL_COMMAND))
						disableButton(B_MANUAL_COMMAND);
					if (!isActiveButton(B_HOLD_POS))
						disableButton(B_HOLD_POS);
					disableButton(B_PWR_OFF);
					disableButton(B_ENG_OFF);				
				}
				else
				{
					// Mode selection just became active; the unselected flight mode becomes
					// clickable again.
					if (!isActiveButton(B_MANUAL_COMMAND))
						enableButton(B_MANUAL_COMMAND);
					if (!isActiveButton(B_HOLD_POS))
						enableButton(B_HOLD_POS);
					enableButton(B_PWR_OFF);
					// B_ENG_ON is disabled only after B_ENG_ON_Up starts the engines, so engine
					// off is offered only while they run.
					if (!isEnabledButton(B_ENG_ON))
						enableButton(B_ENG_OFF);
				}
			}
        }

        private void B_POS_LT_OFF_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_POS_LT_OFF))
            	hover(B_POS_LT_OFF);	
        }

        private void B_POS_LT_OFF_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_POS_LT_OFF))
			{
	            hoverOut(B_POS_LT_OFF);
				LogEntry.Add("POS LIGHT turned OFF.");
				// After this, the ON button is active and enabled last, so it shows its default
				// fill and is the only clickable light button. initializeFlightPanel reads this
				// active flag to restore the pair.
				deactivateButton(B_POS_LT_OFF);
				disableButton(B_POS_LT_OFF);
				activateButton(B_POS_LT_ON);
				enableButton(B_POS_LT_ON);
			}
        }

        private void B_POS_LT_ON_Down(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_POS_LT_ON))
            	hover(B_POS_LT_ON);	
        }

        private void B_POS_LT_ON_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_POS_LT_ON))
			{
	            hoverOut(B_POS_LT_ON);
				LogEntry.Add("POS LIGHT turned ON.");
				// Mirror of B_POS_LT_OFF_Up: the OFF button becomes the active, clickable one.
				deactivateButton(B_POS_LT_ON);
				disableButton(B_POS_LT_ON);
				activateButton(B_POS_LT_OFF);
				enableButton(B_POS_LT_OFF);
			}
        }

        private void B_FL_SEQ_ACT_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_FL_SEQ_ACT))
            	hover(B_FL_SEQ_ACT);	
        }

        private void B_FL_SEQ_ACT_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_FL_SEQ_ACT))
			{
	            hoverOut(B_FL_SEQ_ACT);
				// Not true means the activator has just become active. The sequences not already
				// selected are offered; clearing the activator greys them again. A selected
				// sequence keeps its state either way.
				if (toogleActive(B_FL_SEQ_ACT) != true)
				{
					if (!isActiveButton(B_FL_SEQ1))
						enableButton(B_FL_SEQ1);
					if (!isActiveButton(B_FL_SEQ2))
						enableButton(B_FL_SEQ2);
					if (!isActiveButton(B_FL_SEQ3))
						enableButton(B_FL_SEQ3);
					if (!isActiveButton(B_FL_SEQ4))
						enableButton(B_FL_SEQ4);
				}
				else
				{
					if (!isActiveButton(B_FL_SEQ1))
						disableButton(B_FL_SEQ1);
					if (!isActiveButton(B_FL_SEQ2))
						disableButton(B_FL_SEQ2);
					if (!isActiveButton(B_FL_SEQ3))
						disableButton(B_FL_SEQ3);
					if (!isActiveButton(B_FL_SEQ4))
						disableButton(B_FL_SEQ4);
				}
			}
        }

        private void B_FL_SEQ1_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_FL_SEQ1))
            	hover(B_FL_SEQ1);	
        }

        private void B_FL_SEQ1_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_FL_SEQ1))
			{
	            hoverOut(B_FL_SEQ1);
				LogEntry.Add("Enable Flight Sequence #1 in AUTO NAV mode.");
				// Disabled before activated, so the chosen sequence ends in the active colour
				// while its clicks are ignored. The other three are cleared and greyed, and the
				// activator is cleared but stays enabled, so another sequence needs the activator
				// again.
				disableButton(B_FL_SEQ1);
				activateButton(B_FL_SEQ1);
				deactivateButton(B_FL_SEQ2);
				deactivateButton(B_FL_SEQ3);
				deactivateButton(B_FL_SEQ4);
				deactivateButton(B_FL_SEQ_ACT);
				enableButton(B_FL_SEQ_ACT);
				disableButton(B_FL_SEQ2);
				disableButton(B_FL_SEQ3);
				disableButton(B_FL_SEQ4);
			}
        }

        private void B_FL_SEQ2_Down(object sender, MouseButtonEventArgs e)
        {
           if (isEnabledButton(B_FL_SEQ2))
           	hover(B_FL_SEQ2);	
        }

        private void B_FL_SEQ2_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_FL_SEQ2))
			{
	            hoverOut(B_FL_SEQ2);
				LogEntry.Add("Enable Flight Sequence #2 in AUTO NAV mode.");
				// Same steps as B_FL_SEQ1_Up, with sequence 2 kept selected.
				disableButton(B_FL_SEQ2);
				activateButton(B_FL_SEQ2);
				deactivateButton(B_FL_SEQ1);
				deactivateButton(B_FL_SEQ3);
				deactivateButton(B_FL_SEQ4);
				deactivateButton(B_FL_SEQ_ACT);
				enableButton(B_FL_SEQ_ACT);
				disableButton(B_FL_SEQ1);
				disableButton(B_FL_SEQ3);
				disableButton(B_FL_SEQ4);
			}
        }

        private void B_FL_SEQ3_Down(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_FL_SEQ3))
            	hover(B_FL_SEQ3);	
        }

        private void B_FL_SEQ3_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_FL_SEQ3))
			{
	            hoverOut(B_FL_SEQ3);
				LogEntry.Add("Enable Flight Sequence #3 in AUTO NAV mode.");
				// Same steps as B_FL_SEQ1_Up, with sequence 3 kept selected.
				disableButton(B_FL_SEQ3);
				activateButton(B_FL_SEQ3);
				deactivateButton(B_FL_SEQ1);
				deactivateButton(B_FL_SEQ2);
				deactivateButton(B_FL_SEQ4);
				deactivateButton(B_FL_SEQ_ACT);
				enableButton(B_FL_SEQ_ACT);
				disableButton(B_FL_SEQ1);
				disableButton(B_FL_SEQ2);
				disableButton(B_FL_SEQ4);
			}
        }

        private void B_FL_SEQ4_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_FL_SEQ4))
            	hover(B_FL_SEQ4);	
        }

        private void B_FL_SEQ4_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_FL_SEQ4))
			{
	            hoverOut(B_FL_SEQ4);
				LogEntry.Add("Enable Flight Sequence #4 in AUTO NAV mode.");
				// Same steps as B_FL_SEQ1_Up, with sequence 4 kept selected.
				disableButton(B_FL_SEQ4);
				activateButton(B_FL_SEQ4);
				deactivateButton(B_FL_SEQ1);
				deactivateButton(B_FL_SEQ2);
				deactivateButton(B_FL_SEQ3);
				deactivateButton(B_FL_SEQ_ACT);
				enableButton(B_FL_SEQ_ACT);
				disableButton(B_FL_SEQ1);
				disableButton(B_FL_SEQ2);
				disableButton(B_FL_SEQ3);
			}
        }

        private void B_SLOW_MOTION_Down(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_SLOW_MOTION))
            	hover(B_SLOW_MOTION);	
        }

        private void B_SLOW_MOTION_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_SLOW_MOTION))
			{
	            hoverOut(B_SLOW_MOTION);
				// The other motion mode is cleared first, so at most one of SLOW and FAST is
				// active. If SLOW was active, the toggle clears it and the mode is reported as
				// NORMAL.
				deactivateButton(B_FAST_MOTION);
				if (toogleActive(B_SLOW_MOTION) == true)
				{
					LogEntry.Add("Set motion mode to NORMAL.");
				}
				else
				{
					LogEntry.Add("Set motion mode to SLOW.");
				}
			}
        }

        private void B_FAST_MOTION_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_FAST_MOTION))
            	hover(B_FAST_MOTION);	
        }

        private void B_FAST_MOTION_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_FAST_MOTION))
			{
	            hoverOut(B_FAST_MOTION);
				// Example: SLOW is active and FAST is pressed. SLOW is cleared, FAST moves from
				// inactive to active (toggle returns false), and FAST is logged.
				deactivateButton(B_SLOW_MOTION);
				if (toogleActive(B_FAST_MOTION) == true)
				{
					LogEntry.Add("Set motion mode to NORMAL.");
				}
				else
				{
					LogEntry.Add("Set motion mode to FAST.");
				}
			}
        }

        private void B_Z_CCW_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_Z_CCW))
            	hover(B_Z_CCW);	
        }

        private void B_Z_CCW_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_Z_CCW))
			{
	            hoverOut(B_Z_CCW);
				// Rotation commands are only logged; no button state changes.
				LogEntry.Add("Rotate counter-clockwise around z-axis.");
			}
        }

        private void B_Z_CW_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_Z_CW))
            	hover(B_Z_CW);	
        }

        private void B_Z_CW_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_Z_CW))
			{
	            hoverOut(B_Z_CW);
				LogEntry.Add("Rotate clockwise around z-axis.");
			}
        }

        private void B_N_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_N))
            	hover(B_N);	
        }

        private void B_N_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_N))
			{
	            hoverOut(B_N);
				// Heading commands such as this one only log the direction.
				LogEntry.Add("Rotate to North.");
			}
        }

        private void B_E_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_E))
            	hover(B_E);	
        }

        private void B_E_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_E))
			{
	            hoverOut(B_E);
				LogEntry.Add("Rotate to East.");
			}
        }

        private void B_S_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_S))
            	hover(B_S);	
        }

        private void B_S_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_S))
			{
	            hoverOut(B_S);
				LogEntry.Add("Rotate to South.");
			}
        }

        private void B_W_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_W))
            	hover(B_W);	
        }

        private void B_W_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_W))
			{
	            hoverOut(B_W);
				LogEntry.Add("Rotate to West.");
			}
        }

        private void B_MANUAL_COMMAND_Down(object sender, MouseButtonEventArgs e)
        {
			// Reacts only while not yet selected, so manual command is entered once. Leaving it
			// goes through B_HOLD_POS_Up.
			if (isEnabledButton(B_MANUAL_COMMAND) && !isActiveButton(B_MANUAL_COMMAND))
            	hover(B_MANUAL_COMMAND);	
        }

        private void B_MANUAL_COMMAND_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_MANUAL_COMMAND) && !isActiveButton(B_MANUAL_COMMAND))
			{
	            hoverOut(B_MANUAL_COMMAND);
				// Manual command starts in translation mode. TRANS is enabled and then activated;
				// ROT is cleared and then enabled, so it shows its default fill.
				activateButton(B_MANUAL_COMMAND);
				deactivateButton(B_HOLD_POS);
				enableButton(B_TRANS_MODE);
				activateButton(B_TRANS_MODE);
				deactivateButton(B_ROT_MODE);
				enableButton(B_ROT_MODE);
				enableButton(B_UP1);
				enableButton(B_UP2);
				enableButton(B_UP3);
				enableButton(B_UP4);
				enableButton(B_RIGHT1);
				enableButton(B_RIGHT2);
				enableButton(B_RIGHT3);
				enableButton(B_RIGHT4);
				enableButton(B_DOWN1);
				enableButton(B_DOWN2);
				enableButton(B_DOWN3);
				enableButton(B_LEFT1);
				enableButton(B_LEFT2);
				enableButton(B_LEFT3);
				// Clears the mode selection and greys power off, engine off and HOLD POS. HOLD POS
				// also lost its active flag above, so it is clickable again only after mode
				// selection re-enables it.
				deactivateButton(B_MODE_SELECT);
				disableButton(B_PWR_OFF);
				disableButton(B_ENG_OFF);
				disableButton(B_HOLD_POS);
			}
        }

        private void B_HOLD_POS_Down(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_HOLD_POS) && !isActiveButton(B_HOLD_POS))
            	hover(B_HOLD_POS);	
        }

        private void B_HOLD_POS_Up(object sender, MouseButtonEventArgs e)
        {
			// Reacts only while HOLD POS is not selected, so the state changes run once per
			// switch.
			if (isEnabledButton(B_HOLD_POS) && !isActiveButton(B_HOLD_POS))
			{
	            hoverOut(B_HOLD_POS);
				activateButton(B_HOLD_POS);
				LogEntry.Add("Set flight mode to HOLD POS.");
				// Manual command and both motion-axis modes are cleared and greyed, and all arrow
				// shapes are locked, undoing B_MANUAL_COMMAND_Up.
				deactivateButton(B_MANUAL_COMMAND);
				disableButton(B_MANUAL_COMMAND);
				deactivateButton(B_MODE_SELECT);
				disableButton(B_PWR_OFF);
				disableButton(B_ENG_OFF);
				deactivateButton(B_TRANS_MODE);
				disableButton(B_TRANS_MODE);
				disableButton(B_ROT_MODE);
				disableButton(B_UP1);
				disableButton(B_UP2);
				disableButton(B_UP3);
				disableButton(B_UP4);
				disableButton(B_RIGHT1);
				disableButton(B_RIGHT2);
				disableButton(B_RIGHT3);
				disableButton(B_RIGHT4);
				disableButton(B_DOWN1);
				disableButton(B_DOWN2);
				disableButton(B_DOWN3);
				disableButton(B_LEFT1);
				disableButton(B_LEFT2);
				disableButton(B_LEFT3);
			}
        }

        private void B_UP_Down(object sender, MouseButtonEventArgs e)
        {
            // One handler serves the four UP shapes. Only UP1 is checked because the group is
            // enabled and disabled together.
            if (isEnabledButton(B_UP1))
            {
				hover(B_UP1);
				hover(B_UP2);
				hover(B_UP3);
				hover(B_UP4);
			}
        }

        private void B_UP_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_UP1))
			{
	            hoverOut(B_UP1);
				hoverOut(B_UP2);
				hoverOut(B_UP3);
				hoverOut(B_UP4);
				// Translation is checked first. Outside manual command neither mode is active, and
				// nothing is logged.
				if (isActiveButton(B_TRANS_MODE))
					LogEntry.Add("Translate to North.");
				else if (isActiveButton(B_ROT_MODE))
					LogEntry.Add("Rotate around -y-axis.");
			}
        }

        private void B_RIGHT_Down(object sender, MouseButtonEventArgs e)
        {
             // Shared handler for the four RIGHT shapes, gated on RIGHT1 as with the UP group.
             if (isEnabledButton(B_RIGHT1))
            {
				hover(B_RIGHT1);
				hover(B_RIGHT2);
				hover(B_RIGHT3);
				hover(B_RIGHT4);
			}
       }

        private void B_RIGHT_Up(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_RIGHT1))
            {
	            hoverOut(B_RIGHT1);
				hoverOut(B_RIGHT2);
				hoverOut(B_RIGHT3);
				hoverOut(B_RIGHT4);
				// As for UP, the active axis mode picks between a translation and a rotation
				// message.
				if (isActiveButton(B_TRANS_MODE))
					LogEntry.Add("Translate to East.");
				else if (isActiveButton(B_ROT_MODE))
					LogEntry.Add("Rotate around +x-axis.");
			}
        }

        private void B_DOWN_Down(object sender, MouseButtonEventArgs e)
        {
             // Shared handler for the three DOWN shapes, gated on DOWN1.
             if (isEnabledButton(B_DOWN1))
            {
				hover(B_DOWN1);
				hover(B_DOWN2);
				hover(B_DOWN3);
			}
        }

        private void B_DOWN_Up(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_DOWN1))
            {
	            hoverOut(B_DOWN1);
				hoverOut(B_DOWN2);
				hoverOut(B_DOWN3);
				if (isActiveButton(B_TRANS_MODE))
					LogEntry.Add("Translate to South.");
				else if (isActiveButton(B_ROT_MODE))
					LogEntry.Add("Rotate around +y-axis.");
			}
        }

        private void B_LEFT_Down(object sender, MouseButtonEventArgs e)
        {
            // Shared handler for the three LEFT shapes, gated on LEFT1.
            if (isEnabledButton(B_LEFT1))
            {
				hover(B_LEFT1);
				hover(B_LEFT2);
				hover(B_LEFT3);
			}
        }

        private void B_LEFT_Up(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_LEFT1))
            {
	            hoverOut(B_LEFT1);
				hoverOut(B_LEFT2);
				hoverOut(B_LEFT3);
				if (isActiveButton(B_TRANS_MODE))
					LogEntry.Add("Translate to West.");
				else if (isActiveButton(B_ROT_MODE))
					LogEntry.Add("Rotate around -x-axis.");
			}
        }

        private void B_ENG_ON_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_ENG_ON))
            	hover(B_ENG_ON);	
        }

        private void B_ENG_ON_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_ENG_ON))
			{
	            hoverOut(B_ENG_ON);
				LogEntry.Add("Turn engines ON.");
				// Activated then disabled, so engine start shows the active colour and ignores
				// clicks until B_ENG_OFF_Up re-enables it.
				activateButton(B_ENG_ON);
				disableButton(B_ENG_ON);
				// Engine off is offered right away only while mode selection is active; otherwise
				// B_MODE_SELECT_Up offers it later.
				if (isActiveButton(B_MODE_SELECT))
					enableButton(B_ENG_OFF);
			}
        }

        private void B_ENG_OFF_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_ENG_OFF))
            	hover(B_ENG_OFF);	
        }

        private void B_ENG_OFF_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_ENG_OFF))
			{
	            hoverOut(B_ENG_OFF);
				LogEntry.Add("Turn engines OFF.");
				// Engine start returns to idle and clickable, and engine off is greyed.
				deactivateButton(B_ENG_ON);
				enableButton(B_ENG_ON);
				disableButton(B_ENG_OFF);
				// Mode selection is cleared and power off is locked. Of HOLD POS and manual
				// command, the one not selected is greyed, matching what clearing the mode
				// selection does.
				deactivateButton(B_MODE_SELECT);
				disableButton(B_PWR_OFF);
				if (isActiveButton(B_HOLD_POS))
					disableButton(B_MANUAL_COMMAND);
				else
					disableButton(B_HOLD_POS);
			}
        }

        private void B_PWR_OFF_Down(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_PWR_OFF))
            	hover(B_PWR_OFF);	
        }

        private void B_PWR_OFF_Up(object sender, MouseButtonEventArgs e)
        {
			if (isEnabledButton(B_PWR_OFF))
			{
	            hoverOut(B_PWR_OFF);
				LogEntry.Add("POWER OFF.");
	            // Swaps the main panel for the shutdown canvas; power off does not end the
	            // process.
	            initializeShutdownMode();
			}
        }

        private void B_TRANS_MODE_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_TRANS_MODE) && !isActiveButton(B_TRANS_MODE))
            	hover(B_TRANS_MODE);	
        }

        private void B_TRANS_MODE_Up(object sender, MouseButtonEventArgs e)
        {
			// Reacts only while not selected. The two axis modes exclude each other, so this click
			// hands selection from ROT to TRANS.
			if (isEnabledButton(B_TRANS_MODE) && !isActiveButton(B_TRANS_MODE))
			{
	            hoverOut(B_TRANS_MODE);
				activateButton(B_TRANS_MODE);
				deactivateButton(B_ROT_MODE);
			}
        }

        private void B_ROT_MODE_Down(object sender, MouseButtonEventArgs e)
        {
            if (isEnabledButton(B_ROT_MODE) && !isActiveButton(B_ROT_MODE))
            	hover(B_ROT_MODE);	
        }

        private void B_ROT_MODE_Up(object sender, MouseButtonEventArgs e)
        {
			// Mirror of B_TRANS_MODE_Up: selects rotation and clears translation.
			if (isEnabledButton(B_ROT_MODE) && !isActiveButton(B_ROT_MODE))
			{
	            hoverOut(B_ROT_MODE);
				activateButton(B_ROT_MODE);
				deactivateButton(B_TRANS_MODE);
			}
        }

		private void Rectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any left press on this rectangle ends the process with code 0. It is not in the
            // buttons array, and no flag is checked.
            System.Environment.Exit(0);
        }
    }
}
