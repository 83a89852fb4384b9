/*
 * Checks the two components that fetch from the local web server: the rank list and the network
 * time. A second server on an empty temporary folder has no rank file, so it answers 404 and shows
 * the rank list's error case; an unused port shows the time's.
 */
using System;
using System.IO;
using DORVONIX;
using UnityEngine;
using Xunit;

public class WebTests
{
    [Fact]
    public void the_rank_list_shows_rank_name_and_score_of_each_served_line_and_nothing_on_an_error()
    {
        Game.start();
        // The served rank file has three lines; row 1 shows the second rank.
        Assert.Equal(3, Game.find<RankManage>("RankManage").ranks.Length);
        Assert.Equal(("2", "刘备", "87500"), (Scene.text("RankManage/scrollPlane/1/rank_txt"),
            Scene.text("RankManage/scrollPlane/1/playerName_txt"), Scene.text("RankManage/scrollPlane/1/score_txt")));

        RankManage missing = new GameObject("missing").AddComponent<RankManage>();
        missing.host = WebServer.start(Directory.CreateTempSubdirectory().FullName);
        // After the failed fetch, ranks is empty.
        Game.wait(0.1f);
        Assert.Empty(missing.ranks);
    }

    [Fact]
    public void server_time_is_taken_once_inited_then_on_every_fetch_and_kept_in_prefs()
    {
        Game.start();
        NetWorkTime time = new GameObject("time").AddComponent<NetWorkTime>();
        time.host = Game.find<NetWorkTime>("NetWorkTime").host;
        int inited = 0, timer = 0;
        time.onInited.AddListener(() => inited++);
        time.onTimer.AddListener(() => timer++);
        // In 2.5 seconds onInited fired once and onTimer three times.
        Game.wait(2.5f);
        Assert.Equal((1, 3), (inited, timer));
        // The fetched time is UTC plus eight hours, allowed five seconds behind to one ahead.
        DateTime expected = DateTime.UtcNow.AddHours(8);
        Assert.InRange(time.time, expected.AddSeconds(-5), expected.AddSeconds(1));

        // saveTime and getTime round-trip a DateTime through PlayerPrefs; an unsaved key gives the
        // default passed in.
        NetWorkTime.saveTime("last", time.time);
        Assert.Equal(time.time, NetWorkTime.getTime("last", NetWorkTime.T1970));
        Assert.Equal(NetWorkTime.T1970, NetWorkTime.getTime("never", NetWorkTime.T1970));

        // Port 1 on loopback refuses the connection, so no fetch succeeds and onTimer stays at 3.
        time.host = "127.0.0.1:1";
        Game.wait(1.1f);
        Assert.Equal(3, timer);
    }
}
