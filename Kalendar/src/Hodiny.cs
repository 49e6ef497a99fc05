/*
 * Returns the current local time as text, formatted by the current culture.
 */
using System;

public class Hodiny {
    /// <summary>
    /// Vrátí aktuální čas
    /// </summary>
    public static string DejCas(bool dlouhyFormat) {
        // True picks the culture's long time pattern, false its short one.
        if (dlouhyFormat)
            return DateTime.Now.ToLongTimeString();
        else
            return DateTime.Now.ToShortTimeString();
    }
}
