/*
 * Stores and reads key/value settings in a text file named filename plus ".inf", one "key = value"
 * line each, using the system default encoding. Save_Log_entry reads the whole file, replaces or
 * appends the entry, and then rewrites the file. Load_Log_entry scans the file for the key and
 * reverses the marker escaping done on save. The ComboBox overloads keep a selected index under a
 * key built from the form name and the control name. The remaining methods read delimited rows or
 * one number per line by counting lines first and then filling an array, write a string to a file,
 * or return a path chosen in a file dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;


namespace GarvoNor
{
    public class LogText
    {
        /// <summary>
        /// These markers stand in for the escaped characters; none contains a space or '=', so an
        /// escaped value survives the reader's space stripping and '=' split.
        /// </summary>
        private const string LOG_ENTRYN_CR_SIGN = "$entrycr$";
        private const string LOG_ENTRYN_LF_SIGN = "$entrynewline$";
        private const string LOG_ENTRYN_TAB_SIGN = "$entrytab$";
        private const string LOG_ENTRYN_SPACE_SIGN = "$entryspace$";
        private const string LOG_ENTRYN_EQUAL_SIGN = "$entryequal$";

        public static bool Save_Log_entry(string filename, string entry, string val)
        {
            // Spaces, tabs, line breaks and '=' are replaced by markers because the reader strips
            // spaces, splits lines and splits each line on '='; Load_Log_entry reverses these in
            // the same set.
            val = val.Replace("\r", LOG_ENTRYN_CR_SIGN);
            val = val.Replace("\n", LOG_ENTRYN_LF_SIGN);
            val = val.Replace(" ", LOG_ENTRYN_SPACE_SIGN);
            val = val.Replace("\t", LOG_ENTRYN_TAB_SIGN);
            val = val.Replace("=", LOG_ENTRYN_EQUAL_SIGN);

            // On the first save no file exists yet, so an empty one is created here because the
            // read below opens with FileMode.Open.
            if (!File.Exists(filename + ".inf"))
            {
                FileStream tmp_fs = File.Create(filename + ".inf");
                tmp_fs.Close();
            }
            FileStream fs_read = new FileStream(filename + ".inf", FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs_read, Encoding.Default);
            string data = "";
            bool ret = false;
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                string[] splits = line.Split('=');
                // Any line without exactly one '=' aborts the save and leaves the file unchanged.
                if (splits.Length != 2)
                {
                    sr.Close();
                    fs_read.Close();
                    return false;
                }
                splits[0] = splits[0].Replace(" ", "");
                splits[1] = splits[1].Replace(" ", "");
                // Only the first matching line receives the new value; later lines with the same
                // key are dropped. For example, lines "a = 1", "b = 2" and "a = 3" saved with
                // entry "a" and value "5" become "a = 5" and "b = 2".
                if (splits[0] == entry)
                {
                    if (!ret)
                    {
                        data = data + entry + " = " + val + "\r\n";
                        ret = true;
                    }
                    /* remove other entries */
                }
                else
                {
                    // Lines with other keys are copied with their original spacing.
                    data = data + line + "\r\n";
                }
            }
            // If no line had the key, the entry is appended at the end.
            if (!ret)
                data = data + entry + " = " + val + "\r\n";
            sr.Close();
            fs_read.Close();

            // FileMode.Create truncates the file, so its whole content is replaced by the rebuilt
            // data.
            fs_read = new FileStream(filename + ".inf", FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs_read, Encoding.Default);
            sw.Write(data);
            sw.Close();
            fs_read.Close();
            return true;
        }
        public static void Save_Log_entry(string filename, string form_name, ComboBox box)
        {
            // The index is stored as text, so an empty selection is saved as "-1".
            Save_Log_entry(filename, form_name + "_" + box.Name, box.SelectedIndex.ToString());
        }
        public static void Load_Log_entry(string filename, string form_name, ComboBox box)
        {
            string data = Load_Log_entry(filename, form_name + "_" + box.Name);
            int index;
            // If the entry is missing, Load returns "" and TryParse leaves index at 0, so the
            // first item is selected when the box has any items. A stored "-1" clears the
            // selection.
            int.TryParse(data, out index);
            if (box.Items.Count > index)
                box.SelectedIndex = index;
        }

        public static string Load_Log_entry(string filename, string entry)
        {
            // OpenOrCreate turns a missing file into an empty one, so the result is "".
            FileStream fs_read = new FileStream(filename + ".inf", FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader sr = new StreamReader(fs_read, Encoding.Default);
            string data = "";
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                // Lines without '=' are skipped here, whereas Save_Log_entry stops on them. A line
                // with two or more '=' makes every lookup return "".
                if (!line.Contains("="))
                    continue;
                string[] splits = line.Split('=');
                if (splits.Length != 2)
                {
                    sr.Close();
                    fs_read.Close();
                    data = "";
                    return data;
                }
                splits[0] = splits[0].Replace(" ", "");
                splits[1] = splits[1].Replace(" ", "");
                // There is no break, so if a key appears more than once, the last occurrence wins.
                if (splits[0] == entry)
                {
                    data = splits[1];
                }
            
            }
            sr.Close();
            fs_read.Close();
            data = data.Replace(LOG_ENTRYN_CR_SIGN, "\r");
            data = data.Replace(LOG_ENTRYN_LF_SIGN, "\n");
            data = data.Replace(LOG_ENTRYN_SPACE_SIGN, " ");
            data = data.Replace(LOG_ENTRYN_TAB_SIGN, "\t");
            data = data.Replace(LOG_ENTRYN_EQUAL_SIGN, "=");
            return data;
        }

        
        public static string[][] Load_inf(string filename, char divider, int max_columns)
        {
            // The file is read twice: the first pass counts the accepted rows to size the array,
            // and the second fills it.
            FileStream fs_read = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader sr = new StreamReader(fs_read, Encoding.Default);
            int rows = 0;
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                // Empty lines, lines starting with '%' (comments) and rows with more than
                // max_columns columns are not counted.
                if (line.Length == 0 || line.ToCharArray()[0] == '%')
                    continue;
                if (line.Split(divider).Length > max_columns)
                    continue;
                rows++;
            }
            sr.Close();
            fs_read.Close();
            fs_read = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read);
            sr = new StreamReader(fs_read, Encoding.Default);
            // The second pass applies the same filters as the counting pass, so each accepted row
            // lands in the next slot.
            string[][] ret = new string[rows][];
            rows = 0;
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                if (line.Length == 0 || line.ToCharArray()[0] == '%')
                    continue;
                // Rows keep every field they have, so row lengths can differ, from 1 up to
                // max_columns.
                string[] divs = line.Split(divider);
                if (divs.Length > max_columns)
                    continue;
                ret[rows] = divs;
                rows++;
            }
            sr.Close();
            fs_read.Close();

            return ret;
        }

        public static string Set_Save_File(string DefaultExt, string Title, string Filter, string FileName)
        {
            FileDialog fd = new SaveFileDialog();
            fd.DefaultExt = DefaultExt;
            fd.Title = Title;
            fd.Filter = Filter;
            fd.FileName = FileName;
            // Cancelling the dialog gives "".
            if (fd.ShowDialog() == DialogResult.OK)
                return fd.FileName;
            return "";
        }
        public static string Set_Load_File(string DefaultExt, string Title, string Filter, string FileName)
        {
            FileDialog fd = new OpenFileDialog();
            fd.DefaultExt = DefaultExt;
            fd.Title = Title;
            fd.Filter = Filter;
            fd.FileName = FileName;
            // The suggested name is also passed as the starting directory.
            fd.InitialDirectory = FileName;
            if (fd.ShowDialog() == DialogResult.OK)
                return fd.FileName;
            return "";
        }

        public static double[] Load_Text_to_Doubles(string pathname)
        {
            // An empty path gives null without opening any file.
            if (pathname == "")
            {
                return null;
            }
            double[] vals = null;
            FileStream fs_read = null;
            StreamReader sr = null;
            try
            {
                fs_read = new FileStream(pathname, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs_read, Encoding.Default);
                int size = 0;
                // Every line is counted, including blank ones. For example, "1.5\n2\n" gives 2
                // lines and [1.5, 2.0], while a blank or non-numeric line makes double.Parse
                // throw, which leads to null.
                while (!sr.EndOfStream){sr.ReadLine(); size++;}
                sr.Close(); fs_read.Close();
                // An empty file gives null rather than an empty array.
                if (size <= 0) return null;
                vals = new double[size];
                fs_read = new FileStream(pathname, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs_read, Encoding.Default);
                for (int i = 0; i < vals.Length; i++)
                {
                    string line = sr.ReadLine();
                    vals[i] = double.Parse(line);
                }
                sr.Close(); fs_read.Close();
                return vals;
            }
            catch (Exception)
            {
                // A read or parse failure gives null, and the file is closed.
                if (sr != null) sr.Close();
                if (fs_read != null) fs_read.Close();
                return null;
            }
        }

        public static void Save_inf(string filename, string data)
        {

            // Unlike the entry methods, the name is used exactly as given, with no ".inf" added,
            // and any existing content is replaced.
            FileStream fs_output = new FileStream(filename, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs_output, Encoding.Default);
            sw.Write(data);
            sw.Close(); fs_output.Close();

        }
    }
}
