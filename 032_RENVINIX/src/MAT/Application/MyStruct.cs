/*
 * Holds three strings in a value type whose text form is only the title, so anything formatting an
 * instance as text shows just that title.
 */
namespace MAT.Application
{
    public struct MyStruct
    {
        private string _title;
        private string _Data;
        private string _img;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
            }
        }
        public string Data
        {
            get { return _Data; }
            set
            {
                _Data = value;
            }
        }
        public string img
        {
            get { return _img; }
            set
            {
                _img = value;
            }
        }
        /// <summary>
        /// Returns null when Title was never set, because a default struct leaves _title null.
        /// </summary>
        public override string ToString()
        {

            return _title;
        }
    }
}
