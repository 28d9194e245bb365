/*
 * A WinForms text box accepts one of several kinds of input (angle, latitude, longitude, decimal
 * number, integer) by keeping one helper object per kind and attaching only the helper that
 * matches InputType. The InputType setter detaches every helper and then attaches the chosen one.
 * The data, Text, Sign, Max and Min members then use the same switch to forward reads and writes
 * to that helper. Angle, latitude and longitude values pass through the helpers' Radian, latRadian
 * and longRadian members. When InputType matches none of the cases, text goes straight to the base
 * control and data parses it itself.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    public class QUADATIATextBox : TextBox
    {
        /// <summary>
        /// One helper per input kind; only the one matching _inputType is attached to this box at a
        /// time.
        /// </summary>
        private AngleInput _angleInput;

        private string _captionText;
        private IntNumberInput _intInput;
        private InputType _inputType;
        private LatitudeInput _latitudeInput;
        private LongitudeInput _longitudeInput;

        private NumberInput _numbericInput;

        private IContainer components;

        /// <summary>
        /// All five helpers are created here and never set to null, so InputType can call UnRegist
        /// on each without checks. CaptionText starts empty to match its DefaultValue attribute, so
        /// the designer treats an empty caption as unchanged.
        /// </summary>
        public QUADATIATextBox()
        {
            _angleInput = new AngleInput();
            _latitudeInput = new LatitudeInput();
            _longitudeInput = new LongitudeInput();
            _numbericInput = new NumberInput();
            _intInput = new IntNumberInput();
            _captionText = string.Empty;
            InitializeComponent();
        }

        [DefaultValue("")]
        public string CaptionText
        {
            get { return _captionText; }
            set { _captionText = value; }
        }

        public InputType InputType
        {
            get { return _inputType; }
            set
            {
                // Assigning the current value returns here without touching registrations. Because
                // _inputType starts at the enum's zero value, assigning that value first attaches
                // no helper.
                if (_inputType == value)
                {
                    return;
                }
                _inputType = value;
                // Every helper is detached before one is attached, so at most one helper handles
                // this box at a time. A value outside the listed cases leaves none attached.
                _angleInput.UnRegist();
                _latitudeInput.UnRegist();
                _longitudeInput.UnRegist();
                _numbericInput.UnRegist();
                _intInput.UnRegist();
                switch (_inputType)
                {
                    case InputType.Angle:
                        _angleInput.Regist(this);
                        break;
                    case InputType.Latitude:
                        _latitudeInput.Regist(this);
                        break;
                    case InputType.Longitude:
                        _longitudeInput.Regist(this);
                        break;
                    case InputType.Numeric:
                        _numbericInput.Regist(this);
                        break;
                    case InputType.Int:
                        _intInput.Regist(this);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the value held by the active helper; the Int helper's number widens to double.
        /// </summary>
        public double data
        {
            get
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                        return _angleInput.Radian;
                    case InputType.Latitude:
                        return _latitudeInput.latRadian;
                    case InputType.Longitude:
                        return _longitudeInput.longRadian;
                    case InputType.Numeric:
                        return _numbericInput.Number;
                    case InputType.Int:
                        return _intInput.Number;
                    default:
                        // Text without a matching helper is parsed only when it is an optional
                        // minus sign, digits and an optional fraction. "-12." parses, while ".5",
                        // "1e3" and "" give 0. double.Parse uses the invariant culture, so the dot
                        // is always the decimal separator.
                        if (Regex.Match(Text, @"^-?\d{1,1000}(\.\d*)?$").Success)
                        {
                            return double.Parse(Text, CultureInfo.InvariantCulture);
                        }
                        return 0;
                }
            }
            set
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                        _angleInput.Radian = value;
                        break;
                    case InputType.Latitude:
                        _latitudeInput.latRadian = value;
                        break;
                    case InputType.Longitude:
                        _longitudeInput.longRadian = value;
                        break;
                    case InputType.Numeric:
                        _numbericInput.Number = value;
                        break;
                    case InputType.Int:
                        // The cast truncates toward zero, so 3.9 stores 3 and -3.9 stores -3.
                        _intInput.Number = (int) value;
                        break;
                    default:
                        break;
                }
                // Repaints after the change; in the default case nothing is stored, but the
                // repaint still happens.
                Invalidate();
            }
        }

        /// <summary>
        /// Declared without override, so it hides TextBox.Text. Only code holding a QUADATIATextBox
        /// reference, such as OnMouseUp, routes assignments through the helpers, while the getter
        /// always returns the base text.
        /// </summary>
        public string Text
        {
            get { return base.Text; }
            set
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                        _angleInput.strText = value;
                        break;
                    case InputType.Latitude:
                        _latitudeInput.strText = value;
                        break;
                    case InputType.Longitude:
                        _longitudeInput.strText = value;
                        break;
                    case InputType.Numeric:
                        _numbericInput.strText = value;
                        break;
                    case InputType.Int:
                        _intInput.strText = value;
                        break;
                    default:
                        base.Text = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Only Int keeps a sign setting; every other kind reports true and ignores assignments.
        /// </summary>
        public bool Sign
        {
            get
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                        return true;
                    case InputType.Int:
                        return _intInput.sign;
                    default:
                        return true;
                }
            }
            set
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                        return;
                    case InputType.Latitude:
                        return;
                    case InputType.Longitude:
                        return;
                    case InputType.Numeric:
                        return;
                    case InputType.Int:
                        _intInput.sign = value;
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// The getter gives double.MaxValue for the four non-integer kinds, the integer helper's
        /// limit for Int, and 0 for anything else.
        /// </summary>
        public double Max
        {
            get
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                        return double.MaxValue;
                    case InputType.Latitude:
                        return double.MaxValue;
                    case InputType.Longitude:
                        return double.MaxValue;
                    case InputType.Numeric:
                        return double.MaxValue;
                    case InputType.Int:
                        return _intInput.maxvalue;
                }
                return 0;
            }
            set
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                    case InputType.Int:
                        // All five kinds write to the integer helper's maxvalue, cast to int so
                        // 99.7 becomes 99; only Int reads it back through the getter.
                        _intInput.maxvalue = (int) value;
                        break;
                }
            }
        }

        public double Min
        {
            get
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                    case InputType.Int:
                        // Every listed kind reads the integer helper's minvalue, unlike Max, which
                        // reports double.MaxValue for the non-integer kinds.
                        return _intInput.minvalue;
                }
                return 0;
            }
            set
            {
                switch (_inputType)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                    case InputType.Int:
                        // Same truncating cast as Max, so -0.5 stores 0.
                        _intInput.minvalue = (int) value;
                        break;
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Selecting all on focus means the first keystroke replaces the whole entry.
            SelectAll();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Reassigns the current base text through this class's Text setter, so the active
            // helper's strText receives it (or base.Text when no helper matches) before the base
            // mouse-up handling runs.
            Text = Text;
            base.OnMouseUp(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container is disposed only on an explicit Dispose call, not from a
                // finalizer, and only when it exists.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and resumed with nothing in between; passing false skips the pending
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
        }
    }
}
