namespace AdivinaElNumero;
public class PlayerScore
{
  public string PlayerName{get; set;}
  public int Score{get; set;}
  //séparation des positions facilite l'implementation des fonction
  public int Position{get;set;}
}
