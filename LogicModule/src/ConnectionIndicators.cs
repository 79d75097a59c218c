namespace LogicModule
{
    /// <summary>Feedback shown while a link is dragged over a connector that accepts it.</summary>
    public class ConnectionOkIndicator
    {
    }

    /// <summary>Feedback shown while a link is dragged over a connector that refuses it.</summary>
    public class ConnectionBadIndicator
    {
    }
}
