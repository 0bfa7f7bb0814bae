// Handled die Karte: danach zählt die nächste Linie als Angriff
public class CardUserInteractable : UserInteractable
{
    public override void Click()
    {
        MouseDrawing.Instance.CardPicked();
    }
}
