/*
 * Turns a command name, optionally with one typed parameter, into compact XML text whose root
 * element is Command, and reads it back. CommandBase carries only Name, and its static pair writes
 * a name and returns the name it reads. Command<T> adds Parameter; CommandSerializer<T> writes the
 * name plus the parameter but returns only the parameter when reading. Both types use the same
 * root element, so XML written with a parameter still has the shape CommandBase expects. Every
 * method logs a failure at debug level and rethrows it.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Welravex.RCNet.DecadeElite.Helper
{
  //---------------------------------------------
  [XmlRoot("Command")]
  public class CommandBase
  {
    public string Name { get; set; }
    //------------------------
    public CommandBase() { Name = null; }
    //------------------------
    public CommandBase(string cmd) { Name = cmd; }
    //---------------------------------
    public static string Serialize(string cmdName)
    {
      try
      {
        var xmlSerializer = new XmlSerializer(typeof(CommandBase));
        using (StringWriter stringWriter = new StringWriter())
        using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
        {
          // Formatting.None writes the XML without line breaks or indentation, so the command
          // comes out as a single line of text.
          xmlWriter.Formatting = Formatting.None;
          var cmd = new CommandBase(cmdName);
          xmlSerializer.Serialize(xmlWriter, cmd);//Write to xmlTextWriter
          return stringWriter.ToString();             //Return the result
        }
      }
      catch (System.Exception ex)
      {
        Decade.Log.DecadeLogger.Debug(string.Format("XML serialization for type {0}. Exception ({1}) {2}", typeof(CommandBase), ex.GetType(), ex));
        throw ex;
      }
    }
    //------------------------------------
    public static string Deserialize(string xmlString)
    {
      try
      {
        var xmlSerializer = new XmlSerializer(typeof(CommandBase));
        CommandBase cmdData;
        using (var stringReader = new StringReader(xmlString))
        {
          // XmlSerializer by default skips elements that CommandBase does not declare, such as a
          // Parameter written by CommandSerializer<T>, so this reads the name from either form.
          cmdData = (CommandBase)xmlSerializer.Deserialize(stringReader);
        }
        return cmdData.Name;                             //Return the result
      }
      catch (System.Exception ex)
      {
        // The log entry includes the input text, so the XML that failed can be seen; a null input
        // fails in the StringReader constructor and takes this path too.
        Decade.Log.DecadeLogger.Debug(string.Format("XML deserialization failed for type {0}. Exception ({1}) {2}:{3}{4}.",
          typeof(CommandBase), ex.GetType(), ex, Environment.NewLine, xmlString));
        throw ex;
      }      
    }
  }//class CommandBase
  //---------------------------------------------
  [XmlRoot("Command")]
  public class Command<T> : CommandBase
  {
    /// <summary>
    /// Written as a Parameter element next to Name; if T is a type XmlSerializer cannot handle,
    /// creating the serializer throws inside the try, so it is logged and rethrown.
    /// </summary>
    public T Parameter { get; set; }
    //------------------------
    public Command() {}
    //------------------------
    public Command(string cmd, T param): base(cmd) { Parameter = param;}
  }//class Command<T>
//---------------------------------------------
  public class CommandSerializer<T> 
  {
    public static string Serialize(string cmdName, T param)
    {
      try
      {
        var xmlSerializer = new XmlSerializer(typeof(Command<T>));
        using (StringWriter stringWriter = new StringWriter())
        using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
        {
          xmlWriter.Formatting = Formatting.None;
          var cmd = new Command<T>(cmdName, param);
          xmlSerializer.Serialize(xmlWriter, cmd);//Write to xmlTextWriter
          return stringWriter.ToString();             //Return the result
        }
      }
      catch (System.Exception ex)
      {
        Decade.Log.DecadeLogger.Debug(string.Format("XML serialization for type {0}. Exception ({1}) {2}", typeof(Command<T>), ex.GetType(), ex));
        throw ex;
      }      
    }
 //------------------------------------
    public static T Deserialize(string xmlString)
    {
      try
      {
        var xmlSerializer = new XmlSerializer(typeof(Command<T>));
        Command<T> cmdData;
        using (var stringReader = new StringReader(xmlString))
        {
          // Only Parameter is returned and the command name in the XML is dropped;
          // CommandBase.Deserialize on the same text gives the name.
          cmdData = (Command<T>)xmlSerializer.Deserialize(stringReader);
        }
        return cmdData.Parameter;                             //Return the result
      }
      catch (System.Exception ex)
      {
        Decade.Log.DecadeLogger.Debug(string.Format("XML deserialization failed for type {0}. Exception ({1}) {2}:{3}{4}.", 
          typeof(Command<T>), ex.GetType(), ex, Environment.NewLine, xmlString));
        throw ex;
      }            

    }

  }//class CommandSerializer<T> 
}//namespace Welravex.RCNet.DecadeElite.Helper
