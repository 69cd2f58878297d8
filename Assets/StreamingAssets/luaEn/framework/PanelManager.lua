-- Panels' Lua: PanelManager.Call(page, panel, func) runs func of the global table named after the
-- panel, when it has one.
PanelManager = {}

function PanelManager.Call(page, panel, func)
  print("PanelManager.Call " .. page .. " " .. panel .. " " .. func)
  local t = _G[panel]
  if type(t) == "table" and t[func] then
    return t[func](page)
  end
end
