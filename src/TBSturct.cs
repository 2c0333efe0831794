namespace CommonLib
{
    // Records of the tables: the type arguments of the table classes.
    public class UsersTBSturct { }
    public class sysConfigTBSturct { }
    public class messageTBSturct { }
    public class hydjTBSturct { }
    public class TaskTBSturct { }
    public class TaskLogTBSturct { }
    public class SuggestTBSturct { }
    public class infosTBSturct { }
    public class MyWordsTBSturct { }
}
