/*
 * Tracks profile-wide stats: a bp total kept inside a SecureNumber, several achievement flags and
 * challenge counters. Encode writes the flags as "1" or "0" strings and the numbers as raw values.
 * Decode reads back only the keys present, so missing keys keep their current values. The
 * constructor calls Clear, so a new profile starts at zero and false.
 */
using System;
using System.Collections;

public class MetaPlayerProfile
{
/// <summary>
/// bp is read and written only through the bp property, which casts the SecureNumber's value to
/// uint.
/// </summary>
private SecureNumber _bp = new SecureNumber(0);
public uint bp
{
get
{
return (uint)_bp.value;
}
set {
_bp.value = value;
}
}

public bool hasMadePlaylistBossRun;

public bool hasMadePlaylist10Songs;


public bool hasFinishedRankSWithoutDash;

public bool hasCompleted1TrackWithoutDashing;
public bool hasFinishedChallengeWithRankA;

public int numChallengeDash;
public int numChallengeCompleted;
public int numChallengeFriendsRescued;
public int numRibbonAwarded;
public MetaPlayerProfile()
{
Clear();
}
public void Clear()
{
// Goes through the property, so the zero is stored inside the SecureNumber.
bp = 0;

hasMadePlaylistBossRun = false;
hasMadePlaylist10Songs = false;

hasCompleted1TrackWithoutDashing = false;
hasFinishedRankSWithoutDash = false;
hasFinishedChallengeWithRankA = false;

numChallengeDash = 0;
numChallengeCompleted = 0;
numChallengeFriendsRescued = 0;
numRibbonAwarded = 0;
}

/// <summary>
/// Reused by every Encode call, so the same Hashtable instance is returned and overwritten each
/// time.
/// </summary>
private Hashtable objData = new Hashtable();

public Hashtable Encode()
{
 objData ["bp"] = bp;

objData ["hasMadePlaylistBossRun"] = hasMadePlaylistBossRun ? "1":"0";
objData ["hasMadePlaylist10Songs"] = hasMadePlaylist10Songs ? "1":"0";
objData ["hasCompleted1TrackWithoutDashing"] = hasCompleted1TrackWithoutDashing ? "1":"0";
objData ["hasFinishedRankSWithoutDash"] = hasFinishedRankSWithoutDash ? "1":"0";
objData ["hasFinishedChallengeWithRankA"] = hasFinishedChallengeWithRankA ? "1":"0";

objData ["numChallengeDash"] = numChallengeDash;
objData ["numChallengeCompleted"] = numChallengeCompleted;
objData ["numChallengeFriendsRescued"] = numChallengeFriendsRescued;
objData ["numRibbonAwarded"] = numRibbonAwarded;
return objData;
}
/// <summary>
/// obj must not be null, since Contains is called on it directly. Each value is turned to a string
/// with ToString before parsing, so both raw numbers and strings are accepted.
/// </summary>
public void Decode(Hashtable obj)
{


if(obj.Contains("bp")){bp = FlashUtils.myParseUInt(obj["bp"].ToString());}

// A flag is true only when the stored value's string form is exactly "1". A stored bool true gives
// "True" and decodes as false.
if (obj.Contains("hasCompleted1TrackWithoutDashing")) { hasCompleted1TrackWithoutDashing =  obj["hasCompleted1TrackWithoutDashing"].ToString() == "1";	}
if (obj.Contains("hasMadePlaylistBossRun")) { hasMadePlaylistBossRun =  obj["hasMadePlaylistBossRun"].ToString() == "1";	}
if (obj.Contains("hasMadePlaylist10Songs")) { hasMadePlaylist10Songs =  obj["hasMadePlaylist10Songs"].ToString() == "1";	}
if (obj.Contains("hasFinishedRankSWithoutDash")) { hasFinishedRankSWithoutDash =  obj["hasFinishedRankSWithoutDash"].ToString() == "1";	}
if (obj.Contains("hasFinishedChallengeWithRankA")) { hasFinishedChallengeWithRankA =  obj["hasFinishedChallengeWithRankA"].ToString() == "1";	}

// The counters are parsed from their string form with FlashUtils.myParseInt.
if (obj.Contains("numChallengeDash")) { numChallengeDash =  FlashUtils.myParseInt(obj["numChallengeDash"].ToString());	}
if (obj.Contains("numChallengeCompleted")) { numChallengeCompleted =  FlashUtils.myParseInt(obj["numChallengeCompleted"].ToString());	}
if (obj.Contains("numChallengeFriendsRescued")) { numChallengeFriendsRescued =  FlashUtils.myParseInt(obj["numChallengeFriendsRescued"].ToString());	}
if (obj.Contains("numRibbonAwarded")) { numRibbonAwarded =  FlashUtils.myParseInt(obj["numRibbonAwarded"].ToString());	}
}


/// <summary>
/// Reads and writes through the bp property, so the sum is stored back into the SecureNumber.
/// </summary>
public void AddBp(uint pBp)
{
uint oldBp = bp;
bp += pBp;
if (bp < 0) { bp = oldBp; }
}
}
