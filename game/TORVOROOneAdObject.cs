public class TORVOROOneAdObject{
    public string name;
    public string link;

    public TORVOROOneAdObject(NiceJson.JsonObject obj){
        // The link is read from the JSON object's "android" key.
        link = (string)obj["android"];
        name = (string)obj["name"];
    }
}
