/*
 * An internal contract with one entry point taking an untyped request and returning an int.
 */
namespace MAT.Application.Interface
{
    internal interface IMATtoCMD
    {
        int TaskList(object oRequest);
    }
}
