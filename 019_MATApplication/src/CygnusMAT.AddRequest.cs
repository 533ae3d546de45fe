namespace MAT.Application
{
    using MAT.Cygnus;

    public partial class CygnusMAT
    {
        /// <summary>ErrCD of a reply that carries data.</summary>
        private const int ERR_NO = (int)ErrorCode.NORMAL;

        /// <summary>Adds an information row (code RETNOERR).</summary>
        private void AddRequest(string argCmd, string argFD, string argSD, string argED)
        {
            AddRequest(argCmd, argFD, argSD, argED, PIMConst.RETNOERR);
        }
    }
}
