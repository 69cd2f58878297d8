-- Socket packets as HallProtocol and RoomProtocol hand them on: server 0 is the hall, 1 the room;
-- (server, main, sub, bytes) or (server, cmd, bytes). Prints the numbers and the bytes in hex.
ProxyManager = {}

function ProxyManager.OnReceiveSocketRawData(server, ...)
  local args = { server, ... }
  local n = #args
  for i = 1, n - 1 do args[i] = string.format("%d", args[i]) end
  args[n] = args[n]:gsub(".", function(c) return string.format("%02x", c:byte()) end)
  print("ProxyManager.OnReceiveSocketRawData " .. table.concat(args, " "))
end
