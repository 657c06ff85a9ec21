/*
 * Collects the .grs files of a settings folder into display labels keyed by file name.
 * getFormulaFileList clears predefList0, lets getFormulaFromFile add at most one entry per file,
 * then copies the entries, sorted by label, into predefList. A file marked as a standard table is
 * labelled with its own name; a file holding a formula is labelled with up to 50 characters of it,
 * numbered when another file already has that label. The formula markers come from the shared
 * static surface instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

namespace GraphMath
{
    public static class GraphFiles
    {
        ///формула из файла во время getFormulaFileList
        public static Dictionary<string, string> predefList0 = new Dictionary<string, string>();

        ///отсортированные по формулам формулы из файлов
        public static Dictionary<string, string> predefList = new Dictionary<string, string>();

        /// <summary>
        /// список файлов с формулами для построения графика в формате графопостроения
        ///        * * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
        /// nameFormat[xxx.grs]=`ssss|rrrr/nnnn;cccc|tttt/yyyy;dddd|zZz;dddd|zZz;...
        /// predefList[ssss|rrrr/nnnn;cccc|tttt/yyyy;dddd|zZz;dddd|zZz;...]=xxx.grs
        /// </summary>
        /// <param name="settingPath">путь к подготовленным для программы файлам</param>
        public static void getFormulaFileList(string settingPath)
        {
            // predefList0 is rebuilt from scratch on each call, so files removed since the last
            // call drop out.
            predefList0.Clear();

            System.IO.DirectoryInfo di = new DirectoryInfo(settingPath);

            // A missing folder is created, and the method returns with predefList0 empty.
            if (!di.Exists)
            {
                di.Create();
                return;
            }

            System.IO.FileInfo[] fileList = di.GetFiles("*.grs");


            foreach (FileInfo file in fileList)
            {
                getFormulaFromFile(file.DirectoryName, file.Name);
            }

            // Sorting is by label text, not by file name.
            predefList = predefList0.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

        }

        private static void getFormulaFromFile(string dirName, string fileName)
        {
            string str = "";
            string formula = "";
            string[] args;

            // The constructor throws for a missing or locked file rather than returning null; such
            // a file is left out of the list.
            StreamReader stream = null;
            try
            {
                stream = new StreamReader(dirName + @"\" + fileName);
            }
            catch
            { return; }

            if (stream == null)
                return;

            try
                {
                    while (!stream.EndOfStream)
                    {
                        str = stream.ReadLine().Trim();
                        // A line holding only X marks a standard table; the file is listed under
                        // its own name and reading stops.
                        if (str == "X") //стандартная таблица
                        {
                            predefList0.Add(fileName, fileName);
                            return;
                        }
                        args = str.Split('=');
                        // Only the text before the first = is compared with the opening key; the
                        // rest of the line, without the key and =, starts the formula.
                        if (args[0] == surface.keysFormula[0])
                        {
                            formula = str.Replace(surface.keysFormula[0] + "=", "");
                            str = stream.ReadLine().Trim();
                            // Following lines are trimmed and joined with no separator until a
                            // line equals the closing key. If the file ends first, ReadLine
                            // returns null, Trim throws, and the catch leaves the file out.
                            while (str != surface.keysFormula[7])
                            {
                                formula += str;
                                str = stream.ReadLine().Trim();
                            }

                            // The label is cut to 50 characters before the duplicate check, so
                            // numbered labels can be longer.
                            if (formula.Length > 50)
                                formula = formula.Remove(50);

                            //если такая формула уже есть (из других файлов), то добавляем (1)
                            int iPlus = 1;
                            string formTemp = formula;
                            // Example: if another file already has sin(x), this one becomes sin(x)
                            // (1), and the next one sin(x) (2).
                            while (predefList0.Values.Contains(formula))
                            {
                                formula = formTemp + " (" + iPlus + ")";
                                iPlus++;
                            }


                            predefList0.Add(fileName, formula);

                            return;
                        }
                    }
                }
                catch
                { return; }
                finally
                {
                    // The finally block closes the reader on every exit from the try, the early
                    // returns included.
                    stream.Close();
                }

            // A file with neither an X line nor the opening key adds nothing.
            return;
        }


        public static bool DeleteFile(string fileName)
        {
            // An empty name returns false; any other name returns true, whether or not there was a
            // file to delete.
            if (fileName == "")
                return false;
            
            System.IO.FileInfo fi = new FileInfo(fileName);
            if (fi.Exists)
                fi.Delete();

            return true;
        }

        /// <summary>
        /// Shared Surface instance whose keysFormula entries 0 and 7 mark where a formula begins
        /// and ends in a file.
        /// </summary>
        public static Surface surface = new Surface();

    }

}
