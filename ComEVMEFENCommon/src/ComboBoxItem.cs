using System;

namespace Com.EVMEFEN.Common
{
    /// <summary>
    ///       ComboBoxItem object that is used in many applications to display an item in a ComboBox in windows application or a dropdown list in ASP.NET.
    /// </summary>
    public class ComboBoxItem
    {
        #region Attributes

        /// <summary>
        /// The constructors overwrite these: the parameterless and one-argument ones set "" rather
        /// than a space. ValType stays "string" unless a constructor taking valType is used.
        /// </summary>
        private string _text = " ";
        private string _value = " ";
        private object _tag = null;
        private string _valType = "string";

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Gets or sets the value to be displayed in a System.Windows.Forms.ComboBox
        /// or System.Windows.Forms.ListBox
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Gets or sets the useful value, associated with this object
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Gets or sets the additional data, associated with this object
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the association the value data type
        /// </summary>
        public string ValType
        {
            get
            {
                return _valType;
            }
            set
            {
                _valType = value;
            }
        }

        #endregion Properties

        #region Constructors

        public ComboBoxItem()
        {
            _text = "";
            _value = "";
            _tag = null;
        }

        public ComboBoxItem(string text)
        {
            Text = text;
            _value = "";
            _tag = null;
        }

        public ComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
            _tag = null;
        }

        /// <summary>
        /// Tag is left at the field default of null.
        /// </summary>
        public ComboBoxItem(string text, string value, string valType)
        {
            Text = text;
            Value = value;
            ValType = valType;
        }

        public ComboBoxItem(string text, string value, string valType, object tag)
        {
            Text = text;
            Value = value;
            ValType = valType;
            Tag = tag;
        }

        #endregion Constructors

        #region Interface Implementation

        /// <summary>
        /// Validates value against association value type
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool ValidValue(string val)
        {
            // Only "number" is checked; any other ValType accepts every value, including null.
            if (ValType == "number")
            {
                try
                {
                    // A dash after the first character is read as a range "a-b"; a leading dash is
                    // a sign. Examples: "10-20" true, "-5" true, "1-2-3" false, "-5-3" false since
                    // the whole string is parsed. A null val throws inside the try and returns
                    // false.
                    if (val.IndexOf("-") > 0)
                    {
                        string[] vals = val.Split('-');

                        if (vals.Length != 2)
                            return false;

                        Decimal.Parse(vals[0]);
                        Decimal.Parse(vals[1]);
                    }
                    else
                    {
                        // Parsing uses the current culture, so the accepted decimal separator
                        // follows it.
                        Decimal.Parse(val);
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 重载ToString方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Lets ComboBox and ListBox display Text; a null Text throws here.
            return this.Text.ToString();
        }

        #endregion Interface Implementation
    }
}
