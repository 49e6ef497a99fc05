/*
 * Returns today's local date as text, formatted by the current culture.
 */
using System;

public class Kalendar {
    /// <summary>
    /// Vrátí dnešní datum
    /// </summary>
    public static string DejDatum(bool dlouhyFormat) {
        // True picks the culture's long date pattern, false its short one.
        if (dlouhyFormat)
            return DateTime.Today.ToLongDateString();
        else
            return DateTime.Today.ToShortDateString();
    }
}
