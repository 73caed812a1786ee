using System.Diagnostics;

// Starts a console program as its user does, `dotnet Name.dll` from the test output, and talks to it line by line.
sealed class Proceso : IDisposable
{
    readonly Process proceso;
    public readonly List<string> Lineas = new();

    public Proceso(string programa, string carpeta = null)
    {
        proceso = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, programa + ".dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = carpeta ?? AppContext.BaseDirectory,
        });
    }

    // Reads up to the first line holding one of the texts; null when the program ends first.
    public string Hasta(params string[] textos)
    {
        while (true)
        {
            var lectura = proceso.StandardOutput.ReadLineAsync();
            if (!lectura.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException(string.Join("\n", Lineas));
            if (lectura.Result == null)
                return null;
            Lineas.Add(lectura.Result);
            if (textos.Any(lectura.Result.Contains))
                return lectura.Result;
        }
    }

    public void Escribir(params string[] lineas)
    {
        foreach (string linea in lineas)
            proceso.StandardInput.WriteLine(linea);
    }

    // Waits for the end of the program and returns its exit code.
    public int Fin()
    {
        Hasta();
        Assert.True(proceso.WaitForExit(30000));
        return proceso.ExitCode;
    }

    public void Dispose()
    {
        if (!proceso.HasExited)
            proceso.Kill();
        proceso.Dispose();
    }
}
