/*
 * Keeps flags in one int; each argument is a mask whose bits are set, cleared or tested together.
 */
namespace Welravex.RCNet.DecadeElite.Helper
{
  public class BitMask
  {
    internal int bitMask;

    internal void SetBit(int bit, bool active)
    {
      if (active)
      {
        this.bitMask |= bit;
      }
      else
      {
        this.bitMask &= ~bit;
      }
    }

    internal bool GetBit(int bit)
    {
      return (this.bitMask & bit) != 0;
    }
  }
}
