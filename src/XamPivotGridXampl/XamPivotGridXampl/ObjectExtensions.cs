/*
 * Gives a hash code, or zero for null instead of throwing.
 */
namespace XamPivotGridXampl
{
  public static class ObjectExtensions
  {
    public static int GetHashCodeOrDefault(this object value)
    {
      return value == null ? 0 : value.GetHashCode();
    }
  }
}
