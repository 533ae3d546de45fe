/*
 * Holds minimum and maximum X and Y bounds as four public integers.
 */
namespace MAT.Application
{
   public class Rangeitem
    {
       public int MaxX;
       public int MaxY;
       public int MinX;
       public int MinY;
    }
}
