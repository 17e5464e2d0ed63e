/// <summary>
/// Names an axis choice: X alone, Y alone, or both together.
/// </summary>
enum Axis{
    X,
    Y,
    X_AND_Y
}
