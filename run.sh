#!/bin/sh
# Starts UserAdministrator under Mono, after `dotnet build src`. It sets the two registry values
# the program reads: ApplicationRights, the shipped ApplicationData folder, and RightsFile, the
# XML rights file (created by the first save). Mono keeps HKEY_LOCAL_MACHINE under
# MONO_REGISTRY_PATH, here ~/.mono/registry unless it is set already.
set -e
here=$(cd "$(dirname "$0")" && pwd)
bin="$here/src/bin/Debug/net48"
rights_file="${RIGHTS_FILE:-$HOME/.useradministrator/Rights.xml}"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$HOME/.mono/registry}"
key="$MONO_REGISTRY_PATH/LocalMachine/software/alralio/useradministration"
mkdir -p "$key" "$(dirname "$rights_file")"
cat > "$key/values.xml" <<EOF
<values>
  <value name="ApplicationRights" type="string">$bin/ApplicationData</value>
  <value name="RightsFile" type="string">$rights_file</value>
</values>
EOF
exec mono "$bin/UserAdministrator.exe" "$@"
