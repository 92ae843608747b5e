/// <summary>
/// The speaker that a Dialog names through its characterSpeaking field.
/// </summary>
public enum Character {
    Reporter,
    CameraMan
}
