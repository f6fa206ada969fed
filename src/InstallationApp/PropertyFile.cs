/*
 * Keeps key/value settings from a text file in a dictionary, loading them on construction and
 * writing them back on Save. Reload and Save remember the file name, and the parameterless
 * overloads reuse it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace InstallationApp
{
    public class PropertyFile
    {
        private string _filename;
        private Dictionary<string, string> _list;

        public PropertyFile(string file)
        {
            Reload(file);
        }

        public string Get(string field, string defValue)
        {
            return Get(field) ?? defValue;
        }

        public string Get(string field)
        {
            return _list.ContainsKey(field) ? _list[field] : null;
        }

        public void Set(string field, object value)
        {
            if (!_list.ContainsKey(field))
            {
                // value.ToString() is stored, so a null value throws NullReferenceException.
                _list.Add(field, value.ToString());
            }
            else
            {
                _list[field] = value.ToString();
            }
        }

        public void Save()
        {
            Save(_filename);
        }

        public void Save(string filename)
        {
            _filename = filename;

            // Both branches write the file from the start, replacing its old content, and comment
            // lines read on load are not written back.
            var save = !File.Exists(filename)
                ? File.CreateText(filename)
                : new StreamWriter(filename);

            foreach (var prop in _list.Keys.ToArray())
            {
                // Keys with an empty or whitespace value are left out, so setting "" drops the key
                // after the next save and reload.
                if (!string.IsNullOrWhiteSpace(_list[prop]))
                {
                    save.WriteLine($"{prop}={_list[prop]}");
                }
            }

            save.Close();
        }

        public void Reload()
        {
            Reload(_filename);
        }

        public void Reload(string filename)
        {
            _filename = filename;
            _list = new Dictionary<string, string>();

            if (File.Exists(filename))
            {
                LoadFromFile(filename);
            }
            else
            {
                // A missing file is created empty, and the dictionary starts empty.
                File.Create(filename).Close();
            }
        }

        private void LoadFromFile(string file)
        {
            foreach (var line in File.ReadAllLines(file))
            {
                if (string.IsNullOrEmpty(line) ||
                    line.StartsWith(";") ||
                    line.StartsWith("#") ||
                    line.StartsWith("'") ||
                    !line.Contains('='))
                {
                    continue;
                }

                // The line is split at the first '=', so "url = a=b" gives key "url" and value
                // "a=b".
                var index = line.IndexOf('=');
                var key = line.Substring(0, index).Trim();
                var value = line.Substring(index + 1).Trim();

                // One pair of matching outer quotes is removed, so 'x y' becomes x y; a value that
                // is a single quote character is kept.
                if (value.Length > 1 &&
                    ((value.StartsWith("\"") && value.EndsWith("\"")) ||
                     (value.StartsWith("'") && value.EndsWith("'"))))
                {
                    value = value.Substring(1, value.Length - 2);
                }

                // A repeated key makes Add throw, and the exception is ignored, so the first
                // occurrence in the file wins.
                try
                {
                    _list.Add(key, value);
                }
                catch
                {
                }
            }
        }
    }
}
