/*
 * Carries two status values: an int count and a float percentage.
 */
namespace Torvemex.VFDBox.Common
{
    public class StatusCommandFMParams
    {
        public int FMZRemaining;
        public float EJFullPercent;
    }
}
