/// <summary>
/// Holds no state, and its constructor does nothing.
/// </summary>
public class TableManager
{


   
    public TableManager()
    {
        
    }


}
