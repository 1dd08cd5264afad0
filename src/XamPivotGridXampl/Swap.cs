/*
 * Instrument with no extra fields; its bond-only row columns read empty.
 */
using System.Xml.Serialization;

namespace XamPivotGridXampl
{
    public class Swap : Instrument
    {}
}
