/*
 * Drives the 002_AdivinaElNumero program through Proceso and checks its prompts, hints, tries per
 * difficulty and the scores.json table it reads and writes in its working folder. Each test starts
 * from a fresh temporary folder, and Dispose deletes it afterwards. Abrir and Empezar open a game
 * and answer its first prompts. GanarAlPrimero and Perder play a game through to a win or a loss.
 * Tabla seeds the score file, and Leer flattens it to "position-name:score" text.
 */
using System.Text.Json;
using AdivinaElNumero;

// Plays 002 as a process in a folder of its own, with limit 1 so that the hidden number is 0 or 1.
public class AdivinaTests : IDisposable
{
    /// <summary>
    /// CreateTempSubdirectory gives a new uniquely named folder for each test-class instance, and
    /// xUnit builds one instance per test, so no test sees another test's scores.json.
    /// </summary>
    readonly string carpeta = Directory.CreateTempSubdirectory().FullName;
    string Archivo => Path.Combine(carpeta, "scores.json");

    public void Dispose() => Directory.Delete(carpeta, true);

    Proceso Abrir() => new Proceso("002_AdivinaElNumero", carpeta);

    /// <summary>
    /// Sends the limit 1 and the difficulty choice in one write, so the caller's next read is the
    /// first guess prompt.
    /// </summary>
    Proceso Empezar(string dificultad)
    {
        var juego = Abrir();
        Assert.NotNull(juego.Hasta("Introducir el límite"));
        juego.Escribir("1", dificultad);
        return juego;
    }

    // Plays until 0 wins at the first try, quitting with q and starting again when the hint says otherwise;
    // gives the name Ana when asked and tells whether it was asked.
    bool GanarAlPrimero(string dificultad)
    {
        // The cap makes a run in which 0 is never the hidden number end in an exception instead of
        // looping forever.
        for (int partida = 0; partida < 64; partida++)
        {
            using var juego = Empezar(dificultad);
            juego.Hasta("Intente adivinar");
            juego.Escribir("0");
            // With limit 1, a wrong guess of 0 means the number is 1, so the only other line to
            // expect is the "es mayor" hint.
            if (juego.Hasta("¡Ha ganado!", "es mayor").Contains("mayor"))
            {
                // The empty line answers the pause after the hint, and q then quits at the next
                // guess prompt, as A5 checks.
                juego.Escribir("", "q");
                juego.Fin();
                continue;
            }
            // Hasta returns null when output ends without the name prompt, which is what happens
            // when the score stays out of the table.
            bool pideNombre = juego.Hasta("Escriba su nombre") != null;
            if (pideNombre)
                juego.Escribir("Ana");
            juego.Fin();
            return pideNombre;
        }
        throw new Exception("0 never won at the first try");
    }

    // Always guesses 5, above 0..1, until the game is lost; returns the tries used and the last line.
    static (int, string) Perder(Proceso juego)
    {
        // 20 is above the largest count A3 expects (10), so a game that never ends yields (0,
        // null) and fails the caller's assertion.
        for (int intentos = 1; intentos <= 20; intentos++)
        {
            juego.Hasta("Intente adivinar");
            juego.Escribir("5");
            string linea = juego.Hasta("Pulsar Intro", "¡Ha perdido!");
            if (linea.Contains("perdido"))
                return (intentos, linea);
            juego.Escribir("");
        }
        return (0, null);
    }

    /// <summary>
    /// For {200, 100}, this writes J200 with 200 at position 1 and J100 with 100 at position 2.
    /// </summary>
    void Tabla(int[] puntos) =>
        File.WriteAllText(Archivo, JsonSerializer.Serialize(
            puntos.Select((p, i) => new PlayerScore { PlayerName = "J" + p, Score = p, Position = i + 1 })));

    string Leer() =>
        string.Join(",", JsonSerializer.Deserialize<List<PlayerScore>>(File.ReadAllText(Archivo))
            .Select(s => s.Position + "-" + s.PlayerName + ":" + s.Score));

    [Fact]
    public void A1_TablaAlInicioPorPosicion()
    {
        // Position 2 comes first in the file, so the test only passes if the game sorts by
        // Position rather than by file order.
        File.WriteAllText(Archivo,
            "[{\"PlayerName\":\"Bea\",\"Score\":10,\"Position\":2},{\"PlayerName\":\"Ana\",\"Score\":30,\"Position\":1}]");
        using var juego = Abrir();
        juego.Hasta("Introducir el límite");
        juego.Escribir("q");
        juego.Fin();

        Assert.Equal(new[] { "Tableaux des meilleurs joueurs", "1 - Ana : 30", "2 - Bea : 10" }, juego.Lineas.Take(3));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("")]
    [InlineData(" \n")]
    public void A1_SinTablaEmpiezaVacia(string contenido)
    {
        // null leaves no file at all, and the other cases give an empty or whitespace-only file;
        // the game must start in every case.
        if (contenido != null)
            File.WriteAllText(Archivo, contenido);
        using var juego = Abrir();

        // Every string contains "", so this returns the very first line printed.
        Assert.StartsWith("Introducir el límite", juego.Hasta(""));
        juego.Escribir("q");
        Assert.Equal(0, juego.Fin());
    }

    [Fact]
    public void A2_LimiteRepiteHastaUnNumeroPositivo()
    {
        using var juego = Abrir();
        // 0, -3 and abc are each rejected with a new prompt, 1 is accepted and 3 answers the
        // difficulty, so four limit prompts appear in total.
        juego.Escribir("0", "-3", "abc", "1", "3");
        juego.Hasta("Elegir el nivel");
        Assert.Equal(4, juego.Lineas.Count(l => l.StartsWith("Introducir el límite")));

        Assert.Matches("^¡Ha perdido! El número para adivinar era [01]$", Perder(juego).Item2);
    }

    [Theory]
    [InlineData("1", 10)]
    [InlineData("2", 5)]
    [InlineData("3", 3)]
    [InlineData("4", 5)]
    [InlineData("x", 5)]
    public void A3_IntentosSegunDificultad(string dificultad, int esperados)
    {
        // Every guess of 5 misses, so the count is the number of tries: 10, 5 and 3 for levels 1
        // to 3, and 5 for 4 or x.
        using var juego = Empezar(dificultad);

        Assert.Equal(esperados, Perder(juego).Item1);
    }

    [Fact]
    public void A4_PistasYNumerosUsados()
    {
        using var juego = Empezar("2");
        juego.Hasta("Intente adivinar");
        // abc only causes a pause; the final count of 3 shows it used no try, since -1 and 5 plus
        // 3 more make the 5 tries of level 2.
        juego.Escribir("abc");
        juego.Hasta("Pulsar Intro");
        juego.Escribir("", "-1");
        // -1 is below 0..1 and 5 is above it, so both hints are known whatever the hidden number
        // is.
        Assert.Equal("El número para adivinar es mayor", juego.Hasta("es m"));
        juego.Escribir("", "5");
        Assert.Equal("El número para adivinar es menor", juego.Hasta("es m"));
        juego.Escribir("");
        Assert.Equal("Números ya usados: -1, 5", juego.Hasta("Números ya usados"));

        Assert.Equal(3, Perder(juego).Item1);
        Assert.Equal(0, juego.Fin());
    }

    [Fact]
    public void A5_QTerminaEnAmbasPreguntas()
    {
        // With no scores.json, quitting at the first prompt prints nothing but that prompt.
        using (var juego = Abrir())
        {
            juego.Escribir("q");
            Assert.Equal(0, juego.Fin());
            Assert.Equal(new[] { "Introducir el límite máximo del número para adivinar" }, juego.Lineas);
        }
        using (var juego = Empezar("1"))
        {
            juego.Hasta("Intente adivinar");
            juego.Escribir("q");
            Assert.Equal(0, juego.Fin());
            Assert.Equal("Intente adivinar el número oculto", juego.Lineas.Last());
        }
    }

    [Fact]
    public void A6_GanarGuardaElPuntaje()
    {
        // At difficulty 3 the name is asked for even when the table is empty.
        Assert.True(GanarAlPrimero("3"));

        // 1 + (3 - 1) to the power of 3; XOR would give 1 + 1.
        Assert.Equal("1-Ana:9", Leer());
    }

    // A first-try win at difficulty 1 scores 1 + 9 = 10.
    [Theory]
    [InlineData(new[] { 200, 100, 5, 4, 3 }, "1-J200:200,2-J100:100,3-Ana:10,4-J5:5,5-J4:4")]
    [InlineData(new[] { 200, 100, 50, 40, 10 }, "1-J200:200,2-J100:100,3-J50:50,4-J40:40,5-J10:10")]
    [InlineData(new[] { 10 }, "1-J10:10,2-Ana:10")]
    public void A6_TablaComparaConElMenor(int[] tabla, string esperada)
    {
        Tabla(tabla);

        // The name is asked for only when the score enters the table.
        Assert.Equal(esperada.Contains("Ana"), GanarAlPrimero("1"));
        Assert.Equal(esperada, Leer());
    }
}
