// Stand-in for the AppMetrica analytics SDK's event reporting.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class AppMetrica
{
    public static AppMetrica Instance { get; } = new AppMetrica();

    private AppMetrica() { }

    /// <summary>
    /// Printed only; the SDK uploads events.
    /// </summary>
    public void ReportEvent(string message, Dictionary<string, object> parameters)
    {
        Console.WriteLine("[AppMetrica] " + message + " " + JsonConvert.SerializeObject(parameters));
    }
}
