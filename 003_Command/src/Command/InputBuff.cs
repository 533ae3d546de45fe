/*
 * Thread-safe FIFO of key input strings. Every instance uses the same static queue, so text put in
 * through one instance is taken out through any other.
 */
using System.Collections.Generic;

namespace Command
{
	/// <summary>
	/// キー入力バッファ: インスタンスはすべて一つのキューを共有する (画面スレッドが入れ、解析スレッドが出す)
	/// </summary>
	class InputBuff
	{
		private static Queue<string> buff = new Queue<string>();

		public void Input(string s)
		{
			lock (buff) buff.Enqueue(s);
		}

		/// <summary>空のときは ""</summary>
		public string Output()
		{
			lock (buff) return buff.Count > 0 ? buff.Dequeue() : "";
		}

		public int Count()
		{
			lock (buff) return buff.Count;
		}

		public void Clear()
		{
			lock (buff) buff.Clear();
		}
	}
}
