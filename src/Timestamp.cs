/*
 * Gives the current UTC time as milliseconds since the Unix epoch, so one second later the value
 * is 1000 higher.
 */
using System;

public class Timestamp {

  public static double Now {
    get
    {
      DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
      DateTime currentEpochTime = System.DateTime.UtcNow;
      return  (currentEpochTime - epochStart).TotalMilliseconds;
    }
  }
}
