using System;
 using System.Windows.Forms;
 using System.Runtime;

namespace GarvoNor
{
    public class ZENMETIX_Runtime
    {
        /// <summary>
        /// Handles a text input box that the value it can hold is a double number.
        /// It also handles the adjustment of the double number with the pressing of up and down arrows.
        /// Pressing Enter key fixes the value.
        /// </summary>
        /// <param name="sender"> Send a linked textbox </param>
        /// <param name="e"> Send a linked key even argument </param>
        /// <param name="min"> constraint on the minimum value that the double number can hold </param>
        /// <param name="max"> constraint on the maximum value that the double number can hold </param>
        /// <param name="format"> The format of string representing the double number </param>
        /// <returns> return true if the double value is accepted</returns>
        public static bool TextBox_Key_Pressed(object sender, KeyEventArgs e, double min, double max, out double val, string format)
        {
            return TextBox_Key_Pressed(sender, e, min, max, out val, format, 1.0, 0.1, 10.0, 100.0);
        }

        public static bool TextBox_Key_Pressed(
        object sender, KeyEventArgs e, 
        double min, double max, 
        out double val, string format, double step, 
        double Shift_step, double Ctrl_step, double Alt_step)
        {
            // val holds min on every early return, so callers get a bounded value even when false
            // is returned.
            val = min;
            if (sender == null)
                return false;
            // Only Enter, Up and Down are handled; any other key returns false without touching
            // the text.
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Up
            && e.KeyCode != Keys.Down)
                return false;

            double d;
            TextBox txt_box = (TextBox)sender;
            // Text that does not parse, or lies outside [min, max], is replaced by the nearer
            // bound and the key is not applied.
            if (!double.TryParse(txt_box.Text, out d))
            {
                txt_box.Text = min.ToString(format);
                return false;
            }
            if (d < min)
            {
                txt_box.Text = min.ToString(format);
                return false;
            }
            if (d > max)
            {
                txt_box.Text = max.ToString(format);
                return false;
            }
            if (e.KeyCode == Keys.Enter)
            {
                // Rounding to 7 decimals keeps repeated steps from piling up float error, e.g. 0.1
                // added three times gives 0.3, not 0.30000000000000004.
                val = Math.Round(d, 7);
                txt_box.Text = val.ToString(format);
                return true;
            }
            
            if (e.KeyCode == Keys.Up)
            {
                // Alt wins over Control, and Control over Shift, when several modifiers are held.
                if(e.Alt)
                    d += Alt_step;
                else if (e.Control)
                    d += Ctrl_step;
                else if (e.Shift)
                    d += Shift_step;
                else
                    d += step;
                val = Math.Round(d, 7);
                // Overshooting clamps to max and returns false, so the step past the limit counts
                // as rejected even though the box now shows max.
                if (d > max)
                {
                    val = max;
                    txt_box.Text = val.ToString(format);
                    return false;
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                if (e.Alt)
                    d -= Alt_step;
                else if (e.Control)
                    d -= Ctrl_step;
                else if (e.Shift)
                    d -= Shift_step;
                else
                    d -= step;
                val = Math.Round(d, 7);
                // Same rule at the lower end: a step below min shows min and returns false.
                if (d < min)
                {
                    val = min;
                    txt_box.Text = val.ToString(format);
                    return false;
                }
            }
            txt_box.Text = val.ToString(format);
            return true;
        }
    }
}
