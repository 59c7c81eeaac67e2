/*
 * Four outcomes, valued 0 to 3 in declared order by default.
 */
namespace WorkspaceAddin._850_SSD_Addon
{
    public enum DrawingCostPrediction
    {
        VerticalFirst,
        HorizontalFirst,
        Intermediate,
        TooExpensive
    };
}
