/// <summary>
/// 球员编号（编号表没有随项目保存：依次编号，跳过GetMode里直接写出的16、17、20）
/// </summary>
public enum ROLE
{
    RoleID_不霸道 = 1,
    RoleID_杰森,
    RoleID_密宗老人,
    RoleID_诺顿,
    RoleID_特蕾丝,
    RoleID_王金牛,
    RoleID_王迪克,
    RoleID_王大物,
    RoleID_王爽,
    RoleID_科琳娜,
    RoleID_埃里克,
    RoleID_安东,
    RoleID_波拉里斯,
    RoleID_岑鼎,
    RoleID_傅立安,
    /// <summary>
    /// Members without a value count up from the one before: the first fifteen run 1 to 15, the
    /// next pair are 18 and 19, and the last eight run 21 to 28.
    /// </summary>
    RoleID_格里高利 = 18,
    RoleID_海妮娜,
    RoleID_海因茨 = 21,
    RoleID_亥姆霍兹,
    RoleID_加菲尔德,
    RoleID_卡夺因,
    RoleID_凯蒂亚,
    RoleID_科顿,
    RoleID_蕾拉,
    RoleID_赛门,
}

/// <summary>
/// 音效类型（值为Music.EffectMusic的下标）
/// </summary>
public enum SoundType
{
    /// <summary>
    /// Music.Awake loads 25 effect clips, so indexes 0 to 24 are valid, though only 0 is named
    /// here.
    /// </summary>
    ButtonA = 0,
}

/// <summary>
/// 音效类型（值为Music.EffectMusic的下标）
/// </summary>
public enum EffectMusicType
{
    OnClick = 0,
}
