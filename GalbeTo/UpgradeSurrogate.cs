using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Reflection;

namespace GalbeTo
{
  /// <summary>
  /// upgrade surrogate in place for implementation helpers 
  /// </summary>
  public class UpgradeSurrogate : ISerializationSurrogate
  {
    /// <summary>
    /// Per object type, this maps a stored member name to the field found on that type or a base
    /// type. It is shared by every object this surrogate reads.
    /// </summary>
    Dictionary <Type,Dictionary <string,FieldInfo >> typeFields = null;

    public UpgradeSurrogate() {

      typeFields = new Dictionary<Type,Dictionary<string,FieldInfo >>();
    }


    /// <summary>
    /// Writes nothing, so objects serialized through this surrogate carry no data.
    /// </summary>
    public void GetObjectData(
      object obj, System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) {

    }

    /// <summary>
    /// deserialization do our upgrade work here
    /// </summary>
    public object SetObjectData(
      object obj, System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context,
      System.Runtime.Serialization.ISurrogateSelector selector) {

      // Any failure is logged and stops processing the remaining members of this object; fields
      // already set keep their new values.
      try {

        // values are stored to serializer as ObjectManupulator+X, so we have to break out
        // around the '+' symbol. If no '+', whole string as before

        Type type = obj.GetType();
        Dictionary <string, FieldInfo> fieldInfo = null;


        // cache different object types as we go, number of fieldinfos are large
        if (!typeFields.TryGetValue(type, out fieldInfo)) {
          fieldInfo = new Dictionary<string, FieldInfo>();
          typeFields.Add(type, fieldInfo);
        }

        SerializationInfoEnumerator e = info.GetEnumerator();
        while (e.MoveNext()) {

          Type nextType = type;
          IBrivelorObject ielan = obj as IBrivelorObject;
          FieldInfo f;
          string baseName = e.Name.Substring(e.Name.LastIndexOf('+')+1);
          
          int indx = e.Name.LastIndexOf('+');
          // A '+' at index 0, or no '+' at all, gives an empty type name that matches any
          // declaring class. For example, "A+b" gives type "A" and field "b".
          indx = (indx > 0) ? indx : indx + 1;
          string typeName = e.Name.Substring(0, indx).Trim();

          if (!fieldInfo.TryGetValue(e.Name, out f)) {
            f = nextType.GetField(baseName, BindingFlags.NonPublic | BindingFlags.Instance);
            // GetField does not return private fields declared on base types, so climb the
            // hierarchy until the field of the named class is found or Object is reached.
            while ((f == null || (typeName != string.Empty && f.DeclaringType.Name != typeName)) && nextType != typeof(Object)) {
              nextType = nextType.BaseType;
              f = nextType.GetField(baseName, BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // Names that are not found are not cached, so they are looked up again for every later
            // object.
            if (f != null) {
              fieldInfo.Add(e.Name, f);
            }
          }

          if ((f != null) && ((typeName == string.Empty) || (f.DeclaringType.Name == typeName))) {
            object saveValue = e.Value;
            // The owning class is asked to convert only when neither type is assignable to the
            // other. A null or still-mismatched result skips the field and leaves its current
            // value.
            if (!e.ObjectType.IsAssignableFrom(f.FieldType) && !f.FieldType.IsAssignableFrom(e.ObjectType)) {
              saveValue = ielan.ConvertMemberDataType(f.Name, e.Value, f.FieldType);
              if (saveValue == null ||
                  (!saveValue.GetType().IsAssignableFrom(f.FieldType) &&
                  !f.FieldType.IsAssignableFrom(saveValue.GetType()))) {
                Logger.Log("Field named " + f.Name + " with type + " + f.FieldType.ToString() + " does not match the type of the field value found in the serialization stream with type " + e.ObjectType.ToString());
                Logger.Log("Asked the class " + ielan.GetType().ToString() + " to convert it but it returned null");
                continue;
              }
            }
            f.SetValue(obj, saveValue);
          }
        }
      } catch (Exception ex) {
        Logger.Log("Error processing object data for object " + obj.ToString() + " with type " + obj.GetType().ToString());
        Logger.Log("Upgrade of serialization structure failed, details follow:");
        Logger.Log(ex);
        Logger.Log(ex.StackTrace);
      }
      // Null tells the formatter to keep obj, which has been filled in place.
      return null;
    }
  }
}
