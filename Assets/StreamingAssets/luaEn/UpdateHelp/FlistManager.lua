-- File lists. <name>.txt is the installed list, Last<name>.txt a downloaded one. A list is plain
-- text: a header line "version|rootVersion|baseUrl", then one file a line: "path|md5|size".
FlistManager = {}

local function read(path)
  local f = io.open(path, "r")
  if not f then return nil end
  local list = { files = {}, order = {} }
  local header = f:read("l")
  local ver, root, url = header:match("^([^|]*)|([^|]*)|([^|]*)")
  list.version, list.root, list.url = tonumber(ver), root, url
  for line in f:lines() do
    local p, md5, size = line:match("^([^|]+)|([^|]*)|([^|]*)")
    if p then
      list.files[p] = { md5 = md5, size = tonumber(size) }
      list.order[#list.order + 1] = p
    end
  end
  f:close()
  return list
end
FlistManager.read = read

-- The installed list's version and root version; nothing when the list is absent.
function FlistManager.GetVersion(name, dataPath)
  local list = read(dataPath .. name .. ".txt")
  if not list then return end
  return list.version, list.root
end
