namespace MelsaVia {
    /// <summary>
    /// Implicit values: Manual 0, Auto 1, FastForward 2, Pause 3; reordering changes them.
    /// </summary>
    public enum MelsaViaPlayMode {
        Manual, // 手動
        Auto, // 自動
        FastForward, // 早送り

        Pause
    }
}
