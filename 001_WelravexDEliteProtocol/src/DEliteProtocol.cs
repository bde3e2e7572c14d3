/*
 * Holds a command as its cell (ch0), type and two-character id, plus a query that pairs a sent
 * command with its raw reply. Equals and GetHashCode use all three fields. ToString writes the
 * 4-character header form, so cell 2, GET, "05" gives "2105". SetResponse stores the reply and
 * reads its first four characters back into ReceivedCommand.
 */
using System;
using System.Collections.Generic;
using Decade.Log;

namespace Welravex.DEliteProtocol
{
  #region DEliteCommand

  public class DEliteCommand
  {
    public int ch0;
    public int cmdType;
    public string cmdId;

    #region Constructors

    public DEliteCommand(int ch0, int cmdType, string cmdId)
    {
      this.ch0 = ch0;
      this.cmdType = cmdType;
      this.cmdId = cmdId;
    }

    #endregion //Constructors

    #region Methods

    public override bool Equals(Object obj)
    {
      if (!(obj is DEliteCommand)) return false;
      DEliteCommand de = (DEliteCommand)obj;
      if (!de.ch0.Equals(this.ch0)) return false;
      if (!de.cmdType.Equals(this.cmdType)) return false;
      if (!de.cmdId.Equals(this.cmdId)) return false;

      return true;
    }

    public override int GetHashCode()
    {
      var hashCode = -1003443829;
      hashCode = hashCode * -1521134295 + ch0.GetHashCode();
      hashCode = hashCode * -1521134295 + cmdType.GetHashCode();
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(cmdId);
      return hashCode;
    }

    public override string ToString()
    {
      return string.Format("{0}{1}{2}", ch0, cmdType, cmdId);
    }
    #endregion //Methods
  }

  #endregion //DEliteCommand

  #region DEliteQuery

  public class DEliteQuery
  {
    public long QueryId;
    public DEliteCommand SentCommand;
    public DEliteCommand ReceivedCommand;

    public String Response;

    #region Constructors

    public DEliteQuery(long queryId, DEliteCommand sendCommand)
    {
      this.QueryId = queryId;
      this.SentCommand = sendCommand;
      this.Response = null;
    }

    #endregion //Constructors

    #region Methods

    /// <summary>
    /// ReceivedCommand is reset first. It stays null when the reply has four characters or fewer,
    /// has a non-numeric cell or type, or parsing throws. Response is stored in every case.
    /// </summary>
    public void SetResponse(string response)
    {
      this.Response = response;
      this.ReceivedCommand = null;
      try
        {
          if (response != null && response.Length > 4)
          {
            this.ReceivedCommand = CommandsHandler.ParseReceivedCommand(response.Substring(0, 4));
          }
        }
        catch
        {
        }
    }

    #endregion //Methods

  }

  #endregion //DEliteQuery

}
