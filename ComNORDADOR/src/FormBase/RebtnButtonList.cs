/*
 * Holds the settings of one button: a DevExpress ButtonPredefines style, a caption and a tooltip,
 * each readable and writable through a property.
 */
using DevExpress.XtraEditors.Controls;

namespace Com.NORDADOR.FormBase
{
    public class RebtnButtonList
    {
        private ButtonPredefines _buttonPredefinesStyle;

        public ButtonPredefines ButtonPredefinesStyle
        {
            get { return _buttonPredefinesStyle; }
            set { _buttonPredefinesStyle = value; }
        }

        private string _caption = "";

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        private string _tooltip = "";

        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; }
        }

        /// <summary>
        /// Caption and tooltip start as empty strings, but this constructor overwrites them with
        /// whatever is passed, null included.
        /// </summary>
        public RebtnButtonList(ButtonPredefines buttonPredefinesStyle, string caption, string tooltip)
        {
            this._buttonPredefinesStyle = buttonPredefinesStyle;
            this._caption = caption;
            this._tooltip = tooltip;
        }       
       
    }
}
