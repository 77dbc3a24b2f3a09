/// <summary>
/// Direction of the last swipe; SwipeDetector sets None when a touch was too short to count.
/// </summary>
public enum Swipe {
    None
}
