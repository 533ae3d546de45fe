/*
 * A title and data pair whose ToString returns only the title, so any display built from ToString
 * shows just that.
 */
namespace MAT.Application
{
	struct MyStruct
	{
		#region title

		private string _title;

		public string Title{
			get { return _title; }
			set { _title = value; }
		}
		#endregion
		#region data

		private string _Data;

		public string Data
		{
			get { return _Data; }
			set { _Data = value; }
		}
		#endregion

		#region ToString
		public override string ToString()
		{
			return _title;
		}
		#endregion

	}
}
