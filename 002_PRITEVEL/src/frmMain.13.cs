using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CenterSpace.NMath.Core;
using ZedGraph;
using System.IO;
using System.Linq;
using PIServerRetrieve;

namespace PRITEVEL
{
    public partial class frmMain : Form
    {
        public static bool Debug_Mode = true;

        // OMS_Main
        public static int ms_ind = 0; // model selection index
        public static int MS_listindex = 0;
        public static int Analysis_Type = 0;

        /// <summary>
        /// Stays null until set elsewhere; code that reads it must allow for null.
        /// </summary>
        public static PIServerRetrieve.PISystemExplorer pisysexp = null;
        //Errors for each channel of each signal to be used for computing thresholds
        public static List<List<double>> Channel_Errors = new List<List<double>>();
        public static List<double> DC_Values = new List<double>();
        public static List<double> Max_Values = new List<double>();
        public static List<List<int>> Soretd_Indices_Normal = new List<List<int>>();
        public static List<List<int>> Soretd_Indices_Max = new List<List<int>>();
        public static List<List<int>> Soretd_Indices_Min = new List<List<int>>();
        public static List<int> Soretd_Indices_DC = new List<int>();
        //For Logging
        public class CsvRow : List<string>
        {
            public string LineText { get; set; }
        }

        /// <summary>
        /// A stream writer that writes each CsvRow as one comma-separated line ended by the
        /// writer's newline.
        /// </summary>
        public class CsvFileWriter : StreamWriter
        {
            public CsvFileWriter(Stream stream)
                : base(stream)
            {
            }

            public CsvFileWriter(string filename)
                : base(filename)
            {
            }

            /// <summary>
            /// Writes a single row to a CSV file.
            /// </summary>
            /// <param name="row">The row to be written</param>
            public void WriteRow(CsvRow row)
            {
                // The row text is built in full before anything is written, so the finished line
                // can be saved on the row first.
                StringBuilder builder = new StringBuilder();
                bool firstColumn = true;
                foreach (string value in row)
                {
                    // Add separator if this isn't the first value
                    if (!firstColumn)
                        builder.Append(',');
                    // Implement special handling for values that contain comma or quote
                    // Enclose in quotes and double up any double quotes
                    if (value.IndexOfAny(new char[] { '"', ',' }) != -1)
                        builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                    else
                        builder.Append(value);
                    firstColumn = false;
                }
                // The row keeps the exact text that was written, so a caller can read the line
                // back from the row.
                row.LineText = builder.ToString();
                WriteLine(row.LineText);
            }
        }
        // data Cleaning and Reconstruction
        public static bool Leg_Time = true;
        /// <summary>
        /// One matrix per signal, shared across forms through this static field.
        /// </summary>
        public static List<DoubleMatrix> All_Data = new List<DoubleMatrix>();
        // OMS_Input_Function_After_PI
        // OMS_Input_Function_After_File
        public static List<double> All_EventThresholds = new List<double>();
        public static List<double[]> All_Events = new List<double[]>();
        public static List<List<double>> all_event_selected = new List<List<double>>();
        public static List<List<double>> MS_M_List = new List<List<double>>();
        public static List<List<double>> MS_A_List = new List<List<double>>();
        // OMS_PI_Signals
        public static List<Color> ColorList = new List<Color>();
        public static List<EXControls.EXListView> lstAlgorithms = new List<EXControls.EXListView>();
        public static List<int> Engines = new List<int>();
        public static List<DoubleMatrix> reconstructedDataList = new List<DoubleMatrix>();
        public static List<DoubleMatrix> form2reconstructedData = new List<DoubleMatrix>();//09_28_2016
        public static List<string> form2lstSignals = new List<string>();//09_28_2016
    }
}
