/*
 * Starts the Windows Forms application with visual styles and shows Form1 until it closes.
 */
using System;
using System.Windows.Forms;
using ERD_Extractor;

namespace ERD
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
