using System.Text.Json;
using AdivinaElNumero;

class Program
{
    /// <summary>
    /// Passed by ref everywhere because it is a struct, so LoadScoreTable's assignment to scores
    /// stays visible in Main.
    /// </summary>
    struct GlobalData
    {
        public int dificultad;
        public List<PlayerScore> scores;
    }

    //Variables y Agregación of Data
    static void Main(string[] args)
    {
        GlobalData globalData = default;

        LoadScoreTable(ref globalData);
        int limiteMaximo = AddLimiteMaximo();
        Console.WriteLine("Elegir el nivel de dificultad (1 = fácil, 2 = medio, 3 = difícil)");
        int numIntentos = 5;
        // If parsing fails, TryParse leaves dificultad at 0 and the player keeps the default 5
        // tries; any other number also gives 5.
        if (int.TryParse(Console.ReadLine(), out globalData.dificultad))
        {
            //On trie la difficulté pour limiter le nombre d'essais du joueur
            numIntentos = globalData.dificultad switch
            {
                1 => 10,
                2 => 5,
                3 => 3,
                _ => 5
            };
        }

        PlayerChanceAndNumberToFind(limiteMaximo, numIntentos, ref globalData);
    }

    //Logique de l'Application
    static void PlayerChanceAndNumberToFind(int limiteMaximo, int numIntentos, ref GlobalData globalData)
    {
        string input = "";
        Random random = new();
        // The upper bound of Next is exclusive, so +1 makes limiteMaximo itself a possible answer;
        // the range is 0..limiteMaximo.
        int numberToFind = random.Next(0, limiteMaximo + 1);
        Boolean? victory = null;
        //Data structure qui enregistre tous les valeurs entrées par la joueur
        var listValeurJoueur = new List<Int32>();
        //Le jeu en boucle jusqu'à que la joueur gagne ou perd.
        while (!victory.HasValue)
        {
            Console.Clear();
            Console.WriteLine("Números ya usados: " + string.Join(", ", listValeurJoueur));
            Console.WriteLine("Intente adivinar el número oculto");
            input = Console.ReadLine();
            //au moment entrer la valeur "q", le jeu sera terminé
            if (input == "q")
                Environment.Exit(0);

            //On essai convertir la valeur entrée en Int32
            if (Int32.TryParse(input, out int valeur))
            {
                //Si la valeur on entrer sera Int32, on la push dans la liste <int> valeurJoueur[]
                listValeurJoueur.Add(valeur);
                if (valeur == numberToFind)
                {
                    //la valeur entrée par la joueur correspond à numero Random, la joueur a gagné le jeu.
                    victory = true;
                    // Leaving here skips the "Pulsar Intro" pause, so the result prints right
                    // away.
                    break;
                }
                else if (valeur > numberToFind)
                {
                    Console.WriteLine("El número para adivinar es menor");
                }
                else
                {
                    Console.WriteLine("El número para adivinar es mayor");
                }
                //on vérifie si le joueur a perdu le jeu, le nombre d'essaies atteind le nombre maximum
                if (listValeurJoueur.Count >= numIntentos)
                {
                    victory = false;
                    break;
                }
            }

            //on fais des testes pour qu'on peut correctemente voir les output dans la console avant que la boucle repetete.
            Console.WriteLine("Pulsar Intro para continuar");
            Console.ReadLine();
        }

        //Si la joueur gagne on regiter sont score dans la fonction UpdateTable
        //sinon on quitte le jeu
        if (victory != null)
        {
            if ((bool)victory)
            {

                Console.WriteLine("¡Ha ganado!");
                UpdateTable(limiteMaximo, numIntentos, listValeurJoueur.Count, ref globalData);

            }
            else
            {
                Console.WriteLine("¡Ha perdido! El número para adivinar era " + numberToFind);
            }
        }
    }

    //Les scores seront enregistrés en fonction de la difficulté et la chance du jeu

    static void UpdateTable(int limiteMaximo, int numIntentos, int intentos, ref GlobalData globalData)
    {
        // The limit plus the tries left to the power of the difficulty. For example, with limit
        // 100, 5 tries, 3 used and difficulty 2: (5-3) squared = 4, so the score is 104.
        int playerScore = limiteMaximo + (int)Math.Pow(numIntentos - intentos, globalData.dificultad);
        //si la liste ne contient rien, on ajoute à la liste.
        if (globalData.scores.Count == 0)
        {
            RegisterScore(playerScore, ref globalData);
        }
        //la liste deja est rempli, on compare les scores èour être sur que c'est pas une details du code
        //et on fait le ajout
        else if (globalData.scores.Count == 5)
        {
            // A full table takes the new score only if it is strictly greater than the lowest
            // stored score.
            if (globalData.scores.Min(s => s.Score) < playerScore)
            {
                RegisterScore(playerScore, ref globalData);
            }
        }
        else
        {
            // With 1 to 4 entries, the new score is added only if it is at least as high as the
            // lowest stored score.
            if (globalData.scores.Min(s => s.Score) <= playerScore)
            {
                RegisterScore(playerScore, ref globalData);
            }
        }
        //on definie les nouveau PlyerScores position par rapport leurs score
        int currentPosition = 1;

        // Positions are renumbered from 1 by descending score. OrderByDescending is stable, so
        // tied scores keep their list order.
        foreach (PlayerScore score in globalData.scores.OrderByDescending(s => s.Score))
        {
            score.Position = currentPosition;
            currentPosition++;
        }
        //On écrase le ficher scores.json par l'actuel listScore
        string serializedScores = JsonSerializer.Serialize(globalData.scores.OrderBy(s => s.Position).Take(5));
        File.WriteAllText(path: "scores.json", serializedScores);
    }
    //Inscrire le nouveau Scrore dans la liste (current session)
    static void RegisterScore(int playerScore, ref GlobalData globalData)
    {
        Console.WriteLine("Escriba su nombre para registrarlo en la tabla");
        string playerName = Console.ReadLine();

        PlayerScore newScore = new PlayerScore()
        {
            PlayerName = playerName,
            Score = playerScore,
        };

        globalData.scores.Add(newScore);
    }

    //on demande à la joueur le range du nombre à deviner.
    internal static int AddLimiteMaximo()
    {
        int limiteMaximo = 0;
        string data = string.Empty;
        bool convertible;
        do
        {
            Console.WriteLine("Introducir el límite máximo del número para adivinar");
            data = Console.ReadLine();
            //pouvoir terminé le jeu à tous les moments.
            if (data == "q")
                Environment.Exit(0);

            // The non-short-circuit & still evaluates the > 0 test, which reads the value TryParse
            // wrote (0 on failure), so 0, negative and non-numeric input all repeat the prompt.
            convertible = int.TryParse(data, out limiteMaximo) & limiteMaximo > 0;
        } while (!convertible);

        return limiteMaximo;
    }

    //Lire le fichier scores.json pour charger les scores des joueurs en local.
    static void LoadScoreTable(ref GlobalData globalData)
    {
        string path = "scores.json";
        string data = "";
        if (File.Exists(path))
        {
            data = File.ReadAllText(path);
        }

        // A missing file and an empty or blank file both start an empty table, so scores is never
        // left null on this path.
        if (!string.IsNullOrWhiteSpace(data))
        {
            //deserializer le fichier scores.json
            globalData.scores = JsonSerializer.Deserialize<List<PlayerScore>>(data);
            Console.WriteLine("Tableaux des meilleurs joueurs");
            //on affiche dans la console les Scores sauveguardés en local.
            foreach (PlayerScore score in globalData.scores.OrderBy(s => s.Position))
            {
                Console.WriteLine(score.Position + " - " + score.PlayerName + " : " + score.Score);
            }
        }
        else
        {
            globalData.scores = new List<PlayerScore>();
        }
    }
}
