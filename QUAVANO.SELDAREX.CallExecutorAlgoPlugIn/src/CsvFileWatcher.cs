using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace QUAVANO.SELDAREX.CallExecutorAlgoPlugIn
{
    /// <summary>
    /// Watches one call file: each line appended to it raises OnNewLine, and each line whose text
    /// changed raises OnLineChanged, with its 1-based line number. The file is read every half second
    /// until Stop.
    /// </summary>
    public class CsvFileWatcher
    {
        private readonly string _path;
        private List<string> _lines;
        private volatile bool _stopped;

        public event NewLineHandler OnNewLine;
        public event LineChangedHandler OnLineChanged;

        public CsvFileWatcher(string path)
        {
            _path = path;
            _lines = Read();
            new Thread(Watch) { IsBackground = true, Name = "CsvFileWatcher " + Path.GetFileName(path) }.Start();
        }

        /// <summary>Ends the watching thread; a stopped watcher raises no more events.</summary>
        public void Stop() { _stopped = true; }

        private List<string> Read()
        {
            var lines = new List<string>();
            try
            {
                using (FileStream fileStream = File.Open(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader reader = new StreamReader(fileStream))
                    while (!reader.EndOfStream) lines.Add(reader.ReadLine());
            }
            catch (IOException)
            {
            }
            return lines;
        }

        private void Watch()
        {
            while (!_stopped)
            {
                Thread.Sleep(500);
                List<string> lines = Read();
                for (int i = 0; i < lines.Count; i++)
                {
                    if (i >= _lines.Count)
                    {
                        if (lines[i].Trim().Length > 0) OnNewLine?.Invoke(lines[i], i + 1);
                    }
                    else if (lines[i] != _lines[i])
                    {
                        OnLineChanged?.Invoke(lines[i], i + 1, _lines[i]);
                    }
                }
                _lines = lines;
            }
        }
    }
}
