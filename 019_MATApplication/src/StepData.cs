/*
 * Steps the trailing digit run of an FD string up or down by a fixed amount in a base up to 16,
 * keeping the prefix before the run and the run's width. Each public method trims the trailing
 * characters that are digits in the base, converts that run to a number with ToDec, adds or
 * subtracts the step, converts back with ToStr and left-pads with zeros to the old width.
 * IncrementFD and DecrementFD take the base and step from an OptionData record, while PlusVal
 * takes them as arguments.
 */
using System;

namespace MAT.Application
{
    class StepData
    {
        private long ToDec(string _s , int _base)
        {
            long val = 0;
            const string baseStr = "0123456789ABCDEF";
            for(int i = 0; i < _s.Length; i++)
            {
                // Positional value, e.g. "1F" in base 16 is 1*16 + 15 = 31; callers pass only
                // characters that are digits in the base.
                double exp = Math.Pow(_base, _s.Length - i - 1);
                val += (baseStr.IndexOf(_s.Substring(i,1)) * (long)exp);
            }
            return val;
        }
        private string ToStr(long decval , int _base)
        {
            string val = "";
            const string baseStr = "0123456789ABCDEF";
            long nval = decval;
            while (true)
            {
                // Builds digits from the least significant up, e.g. 31 in base 16 gives "F" and
                // then "1F"; zero gives "0".
                if (nval < _base)   /* No division if only one digit */
                {
                    val = baseStr.Substring((int)nval,1) + val; break;
                }
                else
                {
                    val = baseStr.Substring((int)(nval % _base), 1) + val; nval /= _base;
                }
 
            }
            return val;
        }
        public string PlusVal(string _val, int _span, int _base)
        {
            string retStr = "";
            char[] baseSet = new char[16] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            char[] baseCh = new char[_base];
            for (int p = 0; p < _base; p++)
            {
                baseCh[p] = baseSet[p];
            }
            // Example: "AB09", step 3, base 10: the run "09" is 9, plus 3 is 12, giving "AB12";
            // "A99" plus 1 gives "100", wider than the run, so it throws. In base 16 the letters A
            // to F count as digits, so "EA0" is a run on its own.
            string _tmpstr = _val.TrimEnd(baseCh);
            // A string with no trailing digit in the base throws; a string ending in a lowercase
            // letter is one of these.
            if (_tmpstr.Length == _val.Length)//全て16進数じゃない
            {
                throw new System.ArgumentException("");
            }
            long _fd = ToDec(_val.Substring(_tmpstr.Length), _base);
            _fd += _span;
            string _tmpfd = ToStr(_fd, _base);
            if ((_val.Length - _tmpstr.Length) < _tmpfd.Length)
            {
                throw new System.ArgumentException("");
            }
            retStr = _tmpstr + _tmpfd.PadLeft(_val.Length - _tmpstr.Length, '0');
            return retStr;
        }
        public string IncrementFD(string _cm, string _fd, OptionData _od)
        {
            string retStr = "";
            char[] baseSet = new char[16] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            int _base = _od.nextFD.fdBase;
            int _span = _od.nextFD.fdInterval;
            char[] baseCh = new char[_base];
            for (int p = 0; p < _base; p++)
            {
                baseCh[p] = baseSet[p];
            }
            // With fdBase 16 and fdInterval 16, "0F0" (240) becomes 256, which is written as "100"
            // and still fits the three-character run.
            string _tmpstr = _fd.TrimEnd(baseCh);
            if (_tmpstr.Length == _fd.Length)//全て16進数じゃない
            {
                throw new System.ArgumentException("");
            }
            long _fdval = ToDec(_fd.Substring(_tmpstr.Length), _base);
            _fdval += _span;
            string _tmpfd = ToStr(_fdval, _base);
            if ((_fd.Length - _tmpstr.Length) < _tmpfd.Length)
            {
                throw new System.ArgumentException("");
            }
            retStr = _tmpstr + _tmpfd.PadLeft(_fd.Length - _tmpstr.Length, '0');
            return retStr;
        }

        public string DecrementFD(string _cm, string _fd, OptionData _od)
        {
            string retStr = "";
            char[] baseSet = new char[16] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            int _base = _od.nextFD.fdBase;
            int _span = _od.nextFD.fdInterval;
            char[] baseCh = new char[_base];
            for (int p = 0; p < _base; p++)
            {
                baseCh[p] = baseSet[p];
            }
            string _tmpstr = _fd.TrimEnd(baseCh);
            if (_tmpstr.Length == _fd.Length)//全て16進数じゃない
            {
                throw new System.ArgumentException("");
            }
            long _fdval = ToDec(_fd.Substring(_tmpstr.Length), _base);
            _fdval -= _span;
            // A result below zero throws, e.g. "A01" minus 2 in base 10.
            if (_fdval < 0)//マイナス
            {
                throw new System.ArgumentException("");
            }
            string _tmpfd = ToStr(_fdval, _base);
            if ((_fd.Length - _tmpstr.Length) < _tmpfd.Length)
            {
                throw new System.ArgumentException("");
            }
            retStr = _tmpstr + _tmpfd.PadLeft(_fd.Length - _tmpstr.Length, '0');
            return retStr;
        }
    }

}
