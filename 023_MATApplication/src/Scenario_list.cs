/*
 * Plain record holding a scenario's id, file name and result text.
 */
namespace MAT.Application
{
	public class Scenario_list
	{
		public string id;
		public string red_file_name;
		public string Result;
	}
}
