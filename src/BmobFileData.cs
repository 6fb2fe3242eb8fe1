/*
 * Maps a Bmob table row with an asset bundle file, course name and version string, which
 * readFields reads and write writes under matching keys.
 */
using cn.bmob.io;

public class BmobFileData : BmobTable {

    public BmobFileData() { }

    public BmobFile Assetbundle {
        get;
        set;
    }

    public string CourseName {
        get;
        set;
    }
    public string versionNumber
    {
        get;
        set;
    }
    #region implemented abstract members of cn.bmob.io.BmobTable
    public override void readFields(BmobInput input) {

        base.readFields(input);
        this.Assetbundle=input.Get<BmobFile>("Assetbundle");
        this.CourseName=input.getString("CourseName");
        // Stored under the "Version" column in both readFields and write, not under the property's
        // own name.
        this.versionNumber = input.getString("Version");
    }
    public override void write(BmobOutput output, bool all) {

        base.write(output,all);
        output.Put("Assetbundle",this.Assetbundle);
        output.Put("CourseName",this.CourseName);
        output.Put("Version", this.versionNumber);
    }
    #endregion

}
