/*
 * Declares the GraphMath enumerations; with no explicit values, each member's underlying int is
 * its position, so the first member of each is the default.
 */
namespace GraphMath
{
    public enum BuildOnSurface
    {
        boXZ,
        boYZ,
        boXY
    }

    public enum CalledFrom
    {
        cfWin7,
        cfWeb,
        cfWin8
    }

    public enum ViewPosition
    {
        vpFront,
        vpLeft,
        vpBack,
        vpRight
    }

    public enum axisDrawType
    {
        adtNone,
        adtAxisLines,
        adtAxisBorders,
        adtAxisNets
    }

    /// <summary>
    /// Members are numbered 0 to 3 in declared order, so reordering them changes any stored or
    /// compared integer values.
    /// </summary>
    public enum resultStatuses
    {
        rsInformation,
        rsSuccess,
        rsWarning,
        rsError
    }
}
