/*
 * Keeps a process-wide queue of script paths and accepts only non-empty paths ending in ".txt",
 * compared case-insensitively. Add, Next and isNext each lock the list. Next removes and returns
 * the oldest path, or an empty string when the queue is empty.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace MAT.Application.Pbxi
{
	internal static class FileList
	{
		static List<string> _Que = new List<string>();
		static List<string> Que
		{
			get { return _Que; }
			set { _Que = value; }
		}
		
		public static bool Add(string file)
		{
			if (file.Length == 0) {
				AppLog.Log("FILE NONE");
				return false;
			}

			if (Path.GetExtension(file).ToLower() != ".txt") {
				AppLog.Log("Extension is wrong");
				return false;
			}
			
			lock (Que) {
				Que.Add(file);
			}
			
			return true;
		}
		
		public static string Next()
		{
			string _file = string.Empty;
			if (isNext) {
				lock (Que) {
					_file = Que[0];
					Que.Remove(_file);
				}
			}
			
			return _file;
		}

		public static bool isNext {
			get {
				bool state = false;
				
				lock (Que) {
					state = Que.Count > 0 ? true : false;
				}
				
				return state;
			}
		}
	}
}
