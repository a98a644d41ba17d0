/// <summary>
/// An entry of a list that is known by its id and shows whether it is selected;
/// RadioButtonSelection selects one of them.
/// </summary>
public interface ISelectable
{
    long Id { get; }

    void SetSelected(bool selected);
}
