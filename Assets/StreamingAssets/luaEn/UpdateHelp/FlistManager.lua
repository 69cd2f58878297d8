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

-- True when the downloaded Last<name>.txt is the list of version ver.
function FlistManager.CheckVersion(name, ver, dataPath)
  local last = read(dataPath .. "Last" .. name .. ".txt")
  return last ~= nil and last.version == tonumber(ver)
end

-- The files of Last<name>.txt whose MD5 differs from the installed <name>.txt: ArrayLists of
-- paths, MD5s and sizes, and the base URL; is-new is true when Last<name>.txt is version ver.
local function diff(name, dataPath)
  local last = read(dataPath .. "Last" .. name .. ".txt")
  local installed = read(dataPath .. name .. ".txt") or { files = {} }
  local paths, md5s, sizes = System.Collections.ArrayList.New(), System.Collections.ArrayList.New(), System.Collections.ArrayList.New()
  for _, p in ipairs(last.order) do
    local f, old = last.files[p], installed.files[p]
    if not old or old.md5 ~= f.md5 then
      paths:Add(p) md5s:Add(f.md5) sizes:Add(f.size)
    end
  end
  return last, paths, md5s, last.url, sizes
end

function FlistManager.GetNewFlist(name, ver, dataPath)
  local last, paths, md5s, url, sizes = diff(name, dataPath)
  return last.version == tonumber(ver), paths, md5s, url, sizes
end

-- Every file of Last<name>.txt not yet installed, and the list's version.
function FlistManager.GetInstallFlist(name, dataPath)
  local last, paths, md5s, url, sizes = diff(name, dataPath)
  return true, paths, md5s, url, sizes, last.version
end
