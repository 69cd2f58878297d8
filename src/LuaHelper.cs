// Registered for Lua by LuaHelperWrap, MsgPacketWrap and GlobalWrap; no code calls a member.
public class LuaHelper { }
public class MsgPacket { }
public class Global { }
