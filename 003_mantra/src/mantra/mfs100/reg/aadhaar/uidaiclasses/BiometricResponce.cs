/*
 * Enumerations for biometric request fields, each carrying a DefaultValue attribute. The attribute
 * is metadata only: an unassigned field of these types holds the member whose value is 0, the
 * first one listed.
 */
using System.ComponentModel;

namespace mantra.mfs100.reg.aadhaar.uidaiclasses
{
    [DefaultValue(BiometricType.FMR)]
    public enum BiometricType
    {
        FMR,
        FIR,
        IIR
    }

    [DefaultValue(DataType.X)]
    public enum DataType
    {
        X, P
    }

    [DefaultValue(MatchingStrategy.E)]
    public enum MatchingStrategy
    {
        E, P, F
    }

    [DefaultValue(LotType.P)]
    public enum LotType
    {
        P, G
    }

    /// <summary>
    /// default(YesNoType) is y, value 0, not n.
    /// </summary>
    [DefaultValue(YesNoType.n)]
    public enum YesNoType
    {
        y, n
    }

    [DefaultValue(Gender.M)]
    public enum Gender
    {
        M, F, T
    }

    [DefaultValue(DobType.V)]
    public enum DobType
    {
        V,
        D,
        A
    }

    /// <summary>
    /// UNKNOWN has value 12, so default(BiometricPosition) is LEFT_IRIS, value 0.
    /// </summary>
    [DefaultValue(BiometricPosition.UNKNOWN)]
    public enum BiometricPosition
    {
        LEFT_IRIS,
        RIGHT_IRIS,
        LEFT_INDEX,
        LEFT_LITTLE,
        LEFT_MIDDLE,
        LEFT_RING,
        LEFT_THUMB,
        RIGHT_INDEX,
        RIGHT_LITTLE,
        RIGHT_MIDDLE,
        RIGHT_RING,
        RIGHT_THUMB,
        UNKNOWN
    }
}
