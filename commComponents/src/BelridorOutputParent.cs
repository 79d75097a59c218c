/// <summary>
/// Holds an output's name, UI-use flags and two optional communication objects that BelridorOutput
/// writes out.
/// </summary>
public class BelridorOutputParent {
    public string _name;
    public bool used_in_ui;
    public bool inserted_in_xml;
    public commComponents.CommunicationObject _ui_comm_obj;
    public commComponents.CommunicationObject _ui_comm_obj2;

    public BelridorOutputParent() {
    }
}
