// Stand-in for LitJson's JsonMapper.ToJson(object, bool pretty), which src calls and LitJson 0.19.0 lacks.
namespace LitJson
{
    public static class JsonMapperExtensions
    {
        extension(JsonMapper)
        {
            /// <summary>
            /// The object as JSON, indented when pretty is true.
            /// </summary>
            public static string ToJson(object obj, bool pretty)
            {
                JsonWriter writer = new JsonWriter();
                writer.PrettyPrint = pretty;
                JsonMapper.ToJson(obj, writer);
                return writer.ToString();
            }
        }
    }
}
