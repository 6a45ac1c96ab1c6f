SITE = src/LoadFromFile/MVC4

$(SITE)/bin/Demo.dll: $(SITE)/Default.aspx.cs
	mkdir -p $(SITE)/bin
	mcs -t:library -r:System.Web -out:$@ $<

start: $(SITE)/bin/Demo.dll
	trap 'kill 0' EXIT; \
	fastcgi-mono-server4 /applications=/:$(SITE) /socket=tcp:127.0.0.1:9000 & \
	nginx -c $(CURDIR)/nginx.conf -g 'daemon off;'

test: $(SITE)/bin/Demo.dll
	sh test.sh

.PHONY: start test
